using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	/// <summary>
	/// Wraps the list a controller shows. Row handles passed to the adapter are list indexes, and
	/// list changes are passed on to the controller.
	/// </summary>
	public abstract class CustomDataAdapter : IDisposable {
		CustomDataController dataController;
		protected bool allowNew;
		public CustomDataAdapter(CustomDataController dataController) {
			this.dataController = dataController;
		}
		public CustomDataController DataController { get { return dataController; } }
		public bool AllowNew { get { return allowNew; } }
		public abstract bool IsReady { get; }
		public abstract bool SupportsNotification { get; }
		public abstract IRelationList RelationList { get; }
		public abstract string RowFilter { get; set; }
		public abstract int TotalRowCount { get; }
		public abstract int RowCount { get; }
		public abstract object GetRow(int rowHandle);
		public abstract object GetRowValue(int rowHandle, int columnHandle);
		public abstract void SetRowValue(int rowHandle, int columnHandle, object value);
		public abstract void DeleteRow(int rowHandle);
		public abstract void InitDataSource(object dataSource);
		/// <summary>
		/// Orders the rows by the given DataColumnInfo list, first column first.
		/// </summary>
		public abstract void DoSort(ArrayList sortColumns);
		/// <summary>
		/// The controller shows rows in list order, so its row handle is the list index and back.
		/// </summary>
		public int GetRowHandle(int rowHandle) { return rowHandle; }
		public int RealRowHandleToAdapterHandle(int index) { return index; }
		public virtual bool GetRowEditing(int rowHandle) { return false; }
		public virtual bool GetRowModified(int rowHandle) { return false; }
		public virtual void SetRowEditing(int rowHandle, EditingModeEnum editingMode) {
			SetEditingMode(GetRow(rowHandle), editingMode);
		}
		/// <summary>
		/// Starts, ends or cancels the edit of a row that is an IEditableObject; other rows are left
		/// alone.
		/// </summary>
		protected void SetEditingMode(object row, EditingModeEnum editingMode) {
			IEditableObject editable = row as IEditableObject;
			if(editable == null) return;
			if(editingMode == EditingModeEnum.Start) editable.BeginEdit();
			if(editingMode == EditingModeEnum.End) editable.EndEdit();
			if(editingMode == EditingModeEnum.Cancel) editable.CancelEdit();
		}
		public virtual void UpdateRow(int rowHandle) {}
		public virtual void CancelUpdateRow(int rowHandle) {}
		/// <summary>
		/// Reads the adapter's state again, then reloads the controller.
		/// </summary>
		public virtual void Reset() {
			DataController.DoReset();
		}
		protected void OnDataAdapterSourceChanged() {
			Reset();
		}
		protected virtual void OnListChanged(ListChangedEventArgs e) {
			DataController.OnAdapterListChanged(e);
		}
		public virtual void Dispose() {}
	}
}

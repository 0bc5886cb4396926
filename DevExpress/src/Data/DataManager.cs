using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.Data {
	/// <summary>
	/// Owns the data controller that fits its data source and member: a DataView gets a
	/// DataViewDataController, any other list a ListDataController. It keeps the current row and the
	/// edit state, and raises ListChanged for the grid.
	/// </summary>
	public abstract class DataManager : IDisposable {
		protected object dataSource = null;
		protected string dataMember = "";
		protected bool editingMode = false;
		protected int currentRowHandle = -1;
		CustomDataController dataController = null;

		public event ListChangedEventHandler ListChanged;

		public DataManager() {}
		public virtual void Dispose() {
			SetDataController(null);
		}
		void SetDataController(CustomDataController controller) {
			if(DataController != null) {
				DataController.Reset -= new EventHandler(OnController_Reset);
				DataController.Dispose();
			}
			dataController = controller;
			if(DataController != null) DataController.Reset += new EventHandler(OnController_Reset);
		}

		public CustomDataController DataController { get { return dataController; } }
		public object DataSource { get { return dataSource; } }
		public string DataMember { get { return dataMember; } }
		public bool IsEditingMode { get { return editingMode; } }
		public int CurrentRow {
			get { return currentRowHandle; }
			set { InternalSetCurrentRow(value); }
		}
		public virtual void InternalSetCurrentRow(int value) {
			currentRowHandle = value;
		}
		/// <summary>
		/// The item properties of the source, when the manager knows them; null otherwise.
		/// </summary>
		public virtual PropertyDescriptorCollection DataSourceItemProperties { get { return null; } }
		/// <summary>
		/// A child list the manager supplies for a master row; null lets the relation list answer.
		/// </summary>
		public virtual IList GetChildDataView(int rowHandle, int relationIndex) { return null; }
		/// <summary>
		/// Index -888888 asks the manager to read the current row again from its source.
		/// </summary>
		public abstract bool UpdateCurrentPosition(int index);
		public abstract void BeginEdit();
		public abstract void EndEdit();
		public abstract void CancelEdit();
		public abstract void AddNewRow(bool immediateAdd);
		public virtual void ForceRefresh() {
			if(DataController != null) DataController.DoReset();
		}

		protected abstract object ExtractRealSource(object dataSource, string dataMember);
		/// <summary>
		/// The DataView that the source and member resolve to, or null when they give another list.
		/// </summary>
		protected virtual DataView GetValidDataView(object dataSource, string dataMember) {
			return ListBindingHelper.GetList(dataSource, dataMember) as DataView;
		}
		/// <summary>
		/// Makes a new controller when the kind of source changed, then hands it the source.
		/// </summary>
		protected void UpdateDataControllerDataSource() {
			object source = GetValidDataView(DataSource, DataMember);
			bool isView = source != null;
			if(!isView) source = ExtractRealSource(DataSource, DataMember);
			if(DataController == null || (DataController is DataViewDataController) != isView) {
				if(isView) SetDataController(new DataViewDataController(this));
				else SetDataController(new ListDataController(this));
			}
			DataController.DataSource = source;
		}
		protected virtual void OnController_Reset(object sender, EventArgs e) {
			// Reads the current row again from the source.
			UpdateCurrentPosition(-888888);
			RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		protected void OnDataSourceChangeStart() {
			UpdateDataControllerDataSource();
		}
		/// <summary>
		/// Reloads the controller once the source is resolved, so columns can come from it.
		/// </summary>
		protected void OnDataSourceChangeEnd() {
			if(DataController != null) DataController.DoReset();
		}
		protected void RaiseListChanged(ListChangedEventArgs e) {
			if(ListChanged != null) ListChanged(this, e);
		}
	}
}

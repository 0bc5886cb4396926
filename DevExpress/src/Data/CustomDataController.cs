using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Data {
	/// <summary>
	/// Presents its adapter's list to a grid as columns and rows. Row handles are list indexes: rows
	/// are shown in list order, and the controller keeps no groups and no summaries.
	/// </summary>
	public abstract class CustomDataController : Component {
		/// <summary>
		/// The handle of the grid's new-item row; it maps to no list row.
		/// </summary>
		public const int NewItemRow = -999999;
		DataManager dataManager;
		CustomDataAdapter dataAdapter;
		DataColumnsInfo columns;
		ArrayList sortColumns;
		object dataSource = null;
		int visibleCount = 0, lockUpdate = 0;
		bool resetPending = false, inAddNewRow = false, caseSensitive = false;
		protected CultureInfo locale;

		/// <summary>
		/// Raised after the controller has reloaded its columns, sorting and rows.
		/// </summary>
		public event EventHandler Reset;
		/// <summary>
		/// Raised when rows were added, removed or moved.
		/// </summary>
		public event EventHandler VisibleListChanged;
		public event DataMasterRowEventHandler MasterRowExpanded;
		public event DataMasterRowEventHandler MasterRowCollapsed;

		public CustomDataController(DataManager manager) {
			this.dataManager = manager;
			this.columns = new DataColumnsInfo();
			this.sortColumns = new ArrayList();
			this.locale = CultureInfo.CurrentCulture;
			this.dataAdapter = CreateDataAdapter();
		}
		protected abstract CustomDataAdapter CreateDataAdapter();
		protected override void Dispose(bool disposing) {
			if(disposing) {
				CollapseAllDetails();
				DataAdapter.Dispose();
			}
			base.Dispose(disposing);
		}

		public DataManager DataManager { get { return dataManager; } }
		public CustomDataAdapter DataAdapter { get { return dataAdapter; } }
		public DataColumnsInfo Columns { get { return columns; } }
		/// <summary>
		/// The sorted columns, first sort column first; each carries its SortOrder.
		/// </summary>
		public ArrayList SortColumns { get { return sortColumns; } }
		/// <summary>
		/// Setting a different source hands it to the adapter, which reloads the controller.
		/// </summary>
		public object DataSource {
			get { return dataSource; }
			set {
				if(dataSource == value) return;
				dataSource = value;
				DataAdapter.InitDataSource(value);
			}
		}
		public abstract bool IsReady { get; }
		public abstract bool AllowNew { get; }
		public abstract bool AllowEdit { get; }
		public abstract bool AllowDelete { get; }
		public abstract bool CanSort { get; }
		public abstract bool CanFilter { get; }
		public virtual bool CanSortColumn(int columnHandle) { return CanSort; }
		public bool CaseSensitive { get { return caseSensitive; } set { caseSensitive = value; } }
		/// <summary>
		/// Set while a row is being added through the manager; the next added row clears it.
		/// </summary>
		public bool InAddNewRow { get { return inAddNewRow; } set { inAddNewRow = value; } }
		/// <summary>
		/// The rows shown, counted when the row list was last made.
		/// </summary>
		public int VisibleCount { get { return visibleCount; } }
		/// <summary>
		/// List rows, less a new row still being edited.
		/// </summary>
		public int DataRowCount { get { return DataAdapter.RowCount - DetachedRowCount; } }
		protected virtual int DetachedRowCount { get { return 0; } }
		public bool IsValidColumnHandle(int columnHandle) {
			return columnHandle >= 0 && columnHandle < Columns.Count;
		}
		public bool IsNewRow(int rowHandle) { return rowHandle == NewItemRow; }
		public object GetRowValue(int rowHandle, int columnHandle) {
			return DataAdapter.GetRowValue(rowHandle, columnHandle);
		}
		public void SetRowValue(int rowHandle, int columnHandle, object value) {
			DataAdapter.SetRowValue(rowHandle, columnHandle, value);
		}
		/// <summary>
		/// Starts, ends or cancels the edit of the manager's current row.
		/// </summary>
		public void SetEditingMode(EditingModeEnum editingMode) {
			DataAdapter.SetRowEditing(DataManager.CurrentRow, editingMode);
		}
		public virtual string GetErrorText(int rowHandle) { return null; }
		public virtual string GetColumnErrorText(int rowHandle, int columnHandle) { return null; }
		/// <summary>
		/// Names are used as they are, to and from the source; this controller renames no columns.
		/// </summary>
		public virtual string ConvertColumnName(string name, bool caption, bool fromSource) { return name; }

		#region Groups and summaries
		// This controller keeps no groups and no summaries, so these answer for none.
		public class GroupRowInfo {}
		public virtual bool IsGroupMode { get { return false; } }
		public virtual bool IsGroupRow(int rowHandle) { return false; }
		public virtual GroupRowInfo GetGroupRowInfo(int rowHandle) { return null; }
		public virtual int GetDataRowHandleByGroupInfo(GroupRowInfo info) { return -1; }
		protected virtual void CalcGroupsSummary() {}
		protected virtual void UpdateTotalSummary(int rowHandle) {}
		#endregion

		#region Details
		// Only a master-view controller keeps details; here there are none to collapse or move.
		public virtual bool IsMasterDataView { get { return false; } }
		public virtual void CollapseAllDetails() {}
		public virtual void CollapseDetails(int rowHandle) {}
		public virtual void CollapseDetail(object controller) {}
		public virtual void CollapseDetail(int rowHandle, int relationIndex) {}
		protected virtual void PushDetail(int rowHandle) {}
		protected virtual void PopDetail(int rowHandle) {}
		protected virtual void UpdateDetails(int rowHandle, bool added) {}
		protected void RaiseMasterRowExpanded(DataMasterRowEventArgs e) {
			if(MasterRowExpanded != null) MasterRowExpanded(this, e);
		}
		protected void RaiseMasterRowCollapsed(DataMasterRowEventArgs e) {
			if(MasterRowCollapsed != null) MasterRowCollapsed(this, e);
		}
		#endregion

		#region Sorting
		/// <summary>
		/// Sorts by the given columns in their order, through the adapter. Group indexes are not
		/// used; a column given twice, with no order, or that cannot be sorted is skipped.
		/// </summary>
		public void ChangeSorting(ColumnGroupSortInfoCollection sortInfo) {
			if(!CanSort) return;
			InternalClearSorting();
			for(int i = 0; i < sortInfo.Count; i++) {
				DataColumnInfo column = Columns[sortInfo[i].ColumnHandle];
				if(column == null || column.SortOrder != ColumnSortOrder.None || !CanSortColumn(column.Handle)) continue;
				column.SortOrder = sortInfo[i].Order;
				if(column.SortOrder != ColumnSortOrder.None) SortColumns.Add(column);
			}
			DataAdapter.DoSort(SortColumns);
		}
		/// <summary>
		/// Sorts again after a row was edited, when there is a sort.
		/// </summary>
		public virtual void UpdateCurrentRowSorting() {
			if(SortColumns.Count > 0) DataAdapter.DoSort(SortColumns);
		}
		protected void InternalClearSorting() {
			foreach(DataColumnInfo column in SortColumns) column.SortOrder = ColumnSortOrder.None;
			SortColumns.Clear();
		}
		/// <summary>
		/// Called after the columns were reloaded. A list has no sort text to read back, so the sort
		/// kept so far is put on the new columns by name.
		/// </summary>
		protected virtual void UpdateControllerSorting() {
			ArrayList oldSort = new ArrayList(SortColumns);
			SortColumns.Clear();
			foreach(DataColumnInfo old in oldSort) {
				DataColumnInfo column = Columns[old.Name];
				if(column == null) continue;
				column.SortOrder = old.SortOrder;
				SortColumns.Add(column);
			}
		}
		#endregion

		#region Columns and rows
		protected DataColumnInfo CreateDataColumnInfo() { return new DataColumnInfo(Columns); }
		protected virtual void LoadColumnDefinitions() {}
		protected virtual void UpdateLocale() {
			locale = CultureInfo.CurrentCulture;
		}
		protected virtual void MakeVisibleRowList() {
			visibleCount = IsReady ? DataRowCount : 0;
		}
		protected void RaiseVisibleListChanged() {
			if(VisibleListChanged != null) VisibleListChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Values of one column, at most maxCount (-1: all) of them, from the shown rows; DBNull and
		/// values that are not IComparable stay null. The controller hides no rows itself.
		/// </summary>
		protected virtual object[] GetColumnValues(int columnHandle, int maxCount, bool bIncludeFilteredOut) {
			int count = VisibleCount;
			if(maxCount != -1 && count > maxCount) count = maxCount;
			if(!IsReady || !IsValidColumnHandle(columnHandle) || count < 1) return null;
			object[] values = new object[count];
			for(int c = 0; c < count; c++) {
				object val = GetRowValue(c, columnHandle);
				if(val is IComparable) values[c] = val;
			}
			return values;
		}
		/// <summary>
		/// Reloads everything from the adapter: details are collapsed, columns and sorting read
		/// again and the rows counted, then Reset is raised.
		/// </summary>
		public virtual void DoReset() {
			CollapseAllDetails();
			UpdateLocale();
			Columns.Clear();
			LoadColumnDefinitions();
			UpdateControllerSorting();
			MakeVisibleRowList();
			if(Reset != null) Reset(this, EventArgs.Empty);
		}
		#endregion

		#region List changes
		/// <summary>
		/// Between these calls list changes are not handled one by one; if any arrived, the adapter
		/// and controller are reset once at the end.
		/// </summary>
		public void InternalBeginUpdateCore() {
			lockUpdate++;
		}
		public void InternalEndUpdateCore() {
			if(--lockUpdate > 0 || !resetPending) return;
			resetPending = false;
			DataAdapter.Reset();
		}
		internal void OnAdapterListChanged(ListChangedEventArgs e) {
			if(lockUpdate > 0) {
				resetPending = true;
				return;
			}
			switch(e.ListChangedType) {
				case ListChangedType.ItemAdded: DoRowAdded(e.NewIndex); break;
				case ListChangedType.ItemDeleted: DoRowDeleted(e.NewIndex); break;
				case ListChangedType.ItemMoved: DoRowMoved(e.OldIndex, e.NewIndex); break;
				case ListChangedType.ItemChanged: break;
				default: DataAdapter.Reset(); break;
			}
		}
		/// <summary>
		/// An added row ends an add started through the manager.
		/// </summary>
		protected virtual bool DoRowAdded(int rowHandle) {
			InAddNewRow = false;
			return InternalRowAdded(rowHandle, true);
		}
		protected virtual bool DoRowDeleted(int rowHandle) {
			return InternalRowDeleted(rowHandle, true);
		}
		protected virtual bool DoRowMoved(int oldIndex, int newIndex) {
			bool reSorted = InternalRowDeleted(oldIndex, false) | InternalRowAdded(newIndex, false);
			if(reSorted) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return reSorted;
		}
		protected virtual bool CanRowAdded(int rowHandle) { return true; }
		/// <summary>
		/// Handles at or after rowHandle move up one. With notify false the call is the second half
		/// of a move: the details held by InternalRowDeleted go to the row, and the caller makes the
		/// row list. Returns false when the row is not taken in.
		/// </summary>
		protected bool InternalRowAdded(int rowHandle, bool notify) {
			if(!CanRowAdded(rowHandle)) return false;
			UpdateDetails(rowHandle, true);
			if(!notify) PopDetail(rowHandle);
			else {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return true;
		}
		/// <summary>
		/// Handles after rowHandle move down one. With notify false the call is the first half of a
		/// move, and the row's details are held for InternalRowAdded instead of collapsed.
		/// </summary>
		protected bool InternalRowDeleted(int rowHandle, bool notify) {
			if(!notify) PushDetail(rowHandle);
			UpdateDetails(rowHandle, false);
			if(notify) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return true;
		}
		#endregion
	}
}

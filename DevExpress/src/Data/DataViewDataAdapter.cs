/*
 * Adapts a DataView to the data controller's adapter interface: row handles are DataView
 * positions, column handles are column ordinals, and reads and writes go through DataRowView.
 * InitDataSource must run first; it moves the ListChanged subscription to the new view and
 * forwards each event to OnListChanged. Sorting is pushed down into DataView.Sort. The adapter
 * serves as its own IRelationList over the table's child relations unless the table itself
 * implements IRelationList.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.Data {
	#region DataViewDataAdapter
	public class DataViewDataAdapter : CustomDataAdapter, IRelationList {
		/// <summary>
		/// Sentinel handle for which GetRow and GetRowValue return null.
		/// </summary>
		const int NewRowHandle = -999999;
		DataView dataView = null;
		/// <summary>
		/// Builds a child DataView from the row's DataRowView for the chosen relation; null when
		/// the row does not exist or relationIndex is past the table's child relations.
		/// </summary>
		IList IRelationList.GetDetailList(int index, int relationIndex) {
			DataRowView row = GetDataRowView(index);
			if(row == null) return null;
			if(DataView.Table.ChildRelations.Count <= relationIndex) return null;
			DataView view = row.CreateChildView(DataView.Table.ChildRelations[relationIndex]);
			return view; 
		}
		string IRelationList.GetRelationName(int index, int relationIndex) {
			DataRelation rel = GetRelation(relationIndex);
			if(rel != null) return rel.RelationName;
			return "";
		}
		int IRelationList.RelationCount { get { return DataView.Table.ChildRelations.Count; } }
		
		bool IRelationList.IsMasterRowEmpty(int index, int relationIndex) {
			// Counts come from RelationList, which may be the table's own implementation.
			if(relationIndex >= RelationList.RelationCount) return true;
			DataRow row = GetDataRow(index);
			if(row != null) {
				DataRow[] rows = row.GetChildRows(GetRelation(relationIndex));
				if(rows != null && rows.Length > 0) return false;
			}
			// True both when the row is missing and when it has no child rows.
			return true;
		}
		public override void Reset() {
			// allowNew is taken from the view before base.Reset runs; with no view it defaults to
			// true.
			this.allowNew = DataView == null || DataView.AllowNew;
			base.Reset();
		}
		
		public override string RowFilter {
			// Without a view the filter reads as empty and assignments are ignored.
			get { return IsReady ? DataView.RowFilter : ""; }
			set { if(IsReady) DataView.RowFilter = value; }
		}
		public DataRelation GetRelation(int n) {
			if(n < 0 || n >= RelationList.RelationCount) return null;
			return this.DataView.Table.ChildRelations[n];
		}
		public virtual DataView DataView { get { return dataView; } }
		public override IRelationList RelationList {
			get {
				// A table implementing IRelationList takes precedence over this adapter.
				if(DataView != null && DataView.Table is IRelationList) return DataView.Table as IRelationList;
				return this; 
			}
		}
		public DataViewDataAdapter(CustomDataController c) : base(c) {}
		public DataRowView GetDataRowView(int rowHandle) {
			return GetRow(rowHandle) as DataRowView;
		}
		public DataRow GetDataRow(int rowHandle) {
			DataRowView view = GetDataRowView(rowHandle);
			if(view == null) return null;
			return view.Row;
		}
		public override int TotalRowCount { get { return DataView.Count; } }

		public override bool SupportsNotification { get { return true; } }
		public override void DeleteRow(int rowHandle) {
			if(!IsReady) return;
			// The handle is passed directly as the view position to delete.
			DataView.Delete(rowHandle);
		}
		public override object GetRow(int rowHandle) {
			// The sentinel and the controller's new-row check come before the bounds checks; with
			// 5 rows, handle 5 or -1 gives null instead of an exception.
			if(rowHandle == NewRowHandle) return null;
			if(DataController.IsNewRow(rowHandle)) return null;
			if(rowHandle < 0) return null;
			if(rowHandle >= DataView.Count) return null;
			return DataView[rowHandle];
		}
		public override object GetRowValue(int rowHandle, int columnHandle) {
			if(columnHandle < 0) return null;
			if(rowHandle == NewRowHandle) return null;
			// Unlike GetRow, the row handle is not bounds-checked here.
			return DataView[rowHandle][columnHandle];
		}
		
		public override bool GetRowEditing(int rowHandle) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			if(row == null) return false;
			return row.IsEdit;
		}
		public override void SetRowEditing(int rowHandle, EditingModeEnum editingMode) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			if(row == null) return;
			SetEditingMode(row, editingMode);
		}
		public override bool GetRowModified(int rowHandle) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			if(row == null) return false;
			DataRow tableRow = row.Row;
			if(tableRow == null) return false;
			// Only Modified counts; Added, Deleted and Unchanged rows report false.
			if(tableRow.RowState == DataRowState.Modified) return true;
			return false;
		}
		public override void SetRowValue(int rowHandle, int columnHandle, object value) {
			// DataRow stores missing values as DBNull.Value, so null is converted before
			// assignment.
			if(value == null) value = DBNull.Value;
			DataView[rowHandle][columnHandle] = value;
		}
		public override int RowCount { get { return DataView == null ? 0 : DataView.Count; } }
		
		public override bool IsReady { get { return DataView != null; } }
		
		public override void Dispose() {
			if(DataView != null) DataView.ListChanged -= new ListChangedEventHandler(OnDataView_ListChanged);
			base.Dispose();
		}

		public override void InitDataSource(object dataSource) {
			// Unsubscribing first stops events from the old view; a source that is not a DataView
			// leaves dataView null.
			if(DataView != null) DataView.ListChanged -= new ListChangedEventHandler(OnDataView_ListChanged);
			object oldDataView = dataView;
			dataView = dataSource as DataView;
			if(DataView != null) DataView.ListChanged += new ListChangedEventHandler(OnDataView_ListChanged);
			// The source-changed notification fires only when the reference changes;
			// re-initializing with the same view just re-subscribes.
			if(oldDataView != dataView) OnDataAdapterSourceChanged();
		}
		public override void UpdateRow(int rowHandle) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			// AcceptChanges commits the row's current values, so it then reads as Unchanged.
			if(row != null) row.Row.AcceptChanges();
		}
		public override void CancelUpdateRow(int rowHandle) {
			DataRowView row = GetRow(rowHandle) as DataRowView;
			// RejectChanges restores the row's original values.
			if(row != null) row.Row.RejectChanges();
		}
		void OnDataView_ListChanged(object sender, ListChangedEventArgs e) {
			OnListChanged(e);
		}
	
		public override void DoSort(ArrayList sortColumns) {
			if(!IsReady) return;
			string sortString = "";
			// Each entry must be a DataColumnInfo, or the foreach cast throws; Name ascending and
			// Price descending give "[Name],[Price] DESC", and an empty list gives "", which
			// clears the sort.
			foreach(DataColumnInfo column in sortColumns) {
				if(sortString != "") sortString += ",";
				sortString += string.Format("[{0}]{1}", DataController.ConvertColumnName(column.Name, false, false), 
					column.SortOrder == ColumnSortOrder.Descending ? " DESC" : "");
			}
			DataController.InternalBeginUpdateCore();
			try {
				DataView.Sort = sortString;
			}
			finally {
				// The finally keeps the end call paired with the begin call even if setting Sort
				// throws, for example on an unknown column.
				DataController.InternalEndUpdateCore();
			}
		}
	}
	#endregion
}

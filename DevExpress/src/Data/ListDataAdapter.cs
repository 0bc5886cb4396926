/*
 * Exposes an arbitrary IList to a CustomDataController as rows and column values: rows come from
 * the list indexer or IXtraList, values come from each column's PropertyDescriptor, and edits and
 * deletes go straight back into the list. Every capability is found by casting the current list,
 * so swapping the source through InitDataSource changes filtering, sorting and notification
 * behaviour all at once. InitDataSource must run before the list is read; until then IsReady is
 * false and RowCount is 0.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	/// <summary>
	/// Adapter over any IList. Values are read through the columns' property descriptors, or
	/// through IXtraList when the list has it; changes are heard only from an IBindingList.
	/// </summary>
	public class ListDataAdapter : CustomDataAdapter {
		/// <summary>
		/// Stays null until InitDataSource receives an IList; a source of any other type also
		/// leaves it null.
		/// </summary>
		IList list = null;
		public ListDataAdapter(CustomDataController controller) : base(controller) {}
		public IList List { get { return list; } }
		public IBindingList BindingList { get { return list as IBindingList; } }
		public IXtraSortable XtraSortable { get { return list as IXtraSortable; } }
		public IXtraSortableEx XtraSortableEx { get { return list as IXtraSortableEx; } }
		public IXtraRowFilter XtraRowFilter { get { return list as IXtraRowFilter; } }
		public override bool IsReady { get { return List != null; } }
		public override bool SupportsNotification { get { return BindingList != null; } }
		public override IRelationList RelationList { get { return List as IRelationList; } }
		public override string RowFilter {
			// A list without IXtraRowFilter reports an empty filter and ignores assignments.
			get { return XtraRowFilter != null ? XtraRowFilter.RowFilter : ""; }
			set { if(XtraRowFilter != null) XtraRowFilter.RowFilter = value; }
		}
		public override int TotalRowCount { get { return List.Count; } }
		public override int RowCount { get { return List == null ? 0 : List.Count; } }
		public override void Reset() {
			// Only an IBindingList can make new rows.
			this.allowNew = BindingList != null && BindingList.AllowNew;
			base.Reset();
		}
		public override object GetRow(int rowHandle) {
			// Negative or too-large handles return null; with no list RowCount is 0, so every
			// handle returns null.
			if(rowHandle < 0 || rowHandle >= RowCount) return null;
			if(List is IXtraList) return (List as IXtraList).GetRow(rowHandle);
			return List[rowHandle];
		}
		public override object GetRowValue(int rowHandle, int columnHandle) {
			// IXtraList gets the raw handles, skipping both the column lookup and the bounds check
			// in GetRow.
			if(List is IXtraList) return (List as IXtraList).GetRowValue(rowHandle, columnHandle);
			DataColumnInfo column = DataController.Columns[columnHandle];
			object row = GetRow(rowHandle);
			if(column == null || column.PropertyDescriptor == null || row == null) return null;
			return column.PropertyDescriptor.GetValue(row);
		}
		public override void SetRowValue(int rowHandle, int columnHandle, object value) {
			if(List is IXtraList) (List as IXtraList).SetRowValue(rowHandle, columnHandle, value);
			else DataController.Columns[columnHandle].PropertyDescriptor.SetValue(GetRow(rowHandle), value);
		}
		public override void DeleteRow(int rowHandle) {
			if(IsReady) List.RemoveAt(rowHandle);
		}
		public override void InitDataSource(object dataSource) {
			// Detach from the old list before replacing it; removing a freshly created delegate
			// works because delegates compare equal by target and method.
			if(BindingList != null) BindingList.ListChanged -= new ListChangedEventHandler(OnList_ListChanged);
			object oldList = list;
			list = dataSource as IList;
			if(BindingList != null) BindingList.ListChanged += new ListChangedEventHandler(OnList_ListChanged);
			// Passing the same list again only re-subscribes and raises no source-changed
			// notification.
			if(oldList != list) OnDataAdapterSourceChanged();
		}
		public override void Dispose() {
			if(BindingList != null) BindingList.ListChanged -= new ListChangedEventHandler(OnList_ListChanged);
			base.Dispose();
		}
		void OnList_ListChanged(object sender, ListChangedEventArgs e) {
			OnListChanged(e);
		}
		/// <summary>
		/// A list with a sorting interface sorts itself: IXtraSortable gets a sort string such as
		/// "[A],[B] DESC", IXtraSortableEx the sort columns. Any other list is reordered in place by
		/// the columns' property values. The controller is reloaded afterwards.
		/// </summary>
		public override void DoSort(ArrayList sortColumns) {
			if(!IsReady) return;
			if(XtraSortable != null) {
				string sortString = "";
				foreach(DataColumnInfo column in sortColumns) {
					if(sortString != "") sortString += ",";
					sortString += string.Format("[{0}]{1}", DataController.ConvertColumnName(column.Name, false, false),
						column.SortOrder == ColumnSortOrder.Descending ? " DESC" : "");
				}
				XtraSortable.Sort = sortString;
			}
			else if(XtraSortableEx != null) XtraSortableEx.SortCollection = new SortColumnInfoCollection(sortColumns);
			else ArrayList.Adapter(List).Sort(new RowComparer(sortColumns));
			Reset();
		}

		class RowComparer : IComparer {
			ArrayList sortColumns;
			public RowComparer(ArrayList sortColumns) { this.sortColumns = sortColumns; }
			public int Compare(object x, object y) {
				foreach(DataColumnInfo column in sortColumns) {
					// Columns are compared in order and the first difference decides, negated for
					// descending: values 3 and 5 give -1, or 1 when descending, which puts 5
					// first. Comparer.Default ranks null below any value.
					int res = Comparer.Default.Compare(column.PropertyDescriptor.GetValue(x), column.PropertyDescriptor.GetValue(y));
					if(res != 0) return column.SortOrder == ColumnSortOrder.Descending ? -res : res;
				}
				return 0;
			}
		}
	}
}

/*
 * Adapts a DataView to the controller base. Readiness means the adapter holds a DataView, columns
 * come from the view's table, and locale and case sensitivity come from that table. Row and column
 * error text is read through IDataErrorInfo on the row view. The view's Sort string is parsed back
 * into column sort orders so the controller mirrors the view's sorting. Row-move notices become a
 * delete plus an add at the new position.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;

namespace DevExpress.Data {
	public class DataViewDataController : MasterViewDataController {
		public DataViewDataController(DataManager manager) : base(manager) {}

		/// <summary>
		/// Falls back to the current culture when there is no view or table; otherwise the table's
		/// own locale and case setting win.
		/// </summary>
		protected override void UpdateLocale() {
			locale = System.Globalization.CultureInfo.CurrentCulture;
			if(DataAdapter.DataView != null && DataAdapter.DataView.Table != null) {
				locale = DataAdapter.DataView.Table.Locale;
				CaseSensitive = DataAdapter.DataView.Table.CaseSensitive;
			}
		}

		/// <summary>
		/// Returns null before a DataView is attached, or when the adapter gives no row view for
		/// the handle.
		/// </summary>
		public override string GetErrorText(int rowHandle) {
			if(!IsReady) return null;
			IDataErrorInfo er = DataAdapter.GetDataRowView(rowHandle);
			if(er != null) return er.Error;
			return null;
		}

		public override string GetColumnErrorText(int rowHandle, int columnHandle) {
			if(!IsReady || !IsValidColumnHandle(columnHandle)) return null;
			IDataErrorInfo er = DataAdapter.GetDataRowView(rowHandle);
			// The column is looked up by Name, which LoadColumnDefinitions took from the
			// DataColumn's ColumnName.
			if(er != null) return er[Columns[columnHandle].Name];
			return null;
		}

		public DataViewDataAdapter DataAdapter {
			get {
				return base.DataAdapter as DataViewDataAdapter;
			}
		}

		/// <summary>
		/// A row added through the view but not yet committed stays Detached at the end of the
		/// view, so only the last row is checked and the result is 0 or 1.
		/// </summary>
		protected override int DetachedRowCount {
			get {
				if(!IsReady) return 0;
				int listCount = DataAdapter.RowCount;
				if(listCount < 1) return 0;
				DataRow lastRow = DataAdapter.GetDataRow(listCount - 1);
				if(lastRow != null && lastRow.RowState == DataRowState.Detached) return 1;
				return 0;
			}
		}

		public override bool AllowNew {
			get {
				return IsReady && DataAdapter.AllowNew;
			}
		}

		public override bool AllowEdit {
			get {
				return IsReady && DataAdapter.DataView.AllowEdit;
			}
		}

		public override bool AllowDelete {
			get {
				return IsReady && DataAdapter.DataView.AllowDelete;
			}
		}

		public override bool IsReady { get { return DataAdapter.DataView != null; } }
		public override bool CanSort { get { return true; } }
		public override bool CanFilter { get { return true; } }

		protected override CustomDataAdapter CreateDataAdapter() {
			return new DataViewDataAdapter(this);
		}

		protected override void UpdateControllerSorting() {
			if(DataAdapter.IsReady)
				ParseColumnSortString(DataAdapter.DataView.Sort);
		}

		protected override void LoadColumnDefinitions() {
			if(!IsReady) return;

			Columns.Clear();
			foreach(DataColumn dc in DataAdapter.DataView.Table.Columns) {
				DataColumnInfo dci = CreateDataColumnInfo();
				// Columns are added in the table's order, so a column handle also serves as the
				// DataRow index that GetColumnValues reads with.
				dci.Init(new DataColumnInitInfo(null, dc.ColumnName, dc.Caption, dc.DataType, dc.ReadOnly, dc.Ordinal));
				Columns.Add(dci);
			}
		}

		/// <summary>
		/// With filtered-out rows included, values are read straight from the table's Rows,
		/// skipping the view's filter and sort, and maxCount of -1 means no limit. Null, DBNull and
		/// non-IComparable values stay as null slots, so 10 rows with maxCount 5 give 5 slots.
		/// </summary>
		protected override object[] GetColumnValues(int columnHandle, int maxCount, bool bIncludeFilteredOut) {
			if(!bIncludeFilteredOut) return base.GetColumnValues(columnHandle, maxCount, bIncludeFilteredOut);

			if(!IsReady) return null;
			int realCount = DataAdapter.DataView.Table.Rows.Count;
			if(maxCount != -1 && realCount > maxCount) realCount = maxCount;
			if(!IsValidColumnHandle(columnHandle) || realCount < 1) return null;
 			object[] values = new object[realCount];

			for(int c = 0; c < realCount; c++) {
				object val = DataAdapter.DataView.Table.Rows[c][columnHandle];
				if(val != null && !(val is DBNull) && val is IComparable)
					values[c] = val;
			}
			return values;
		}

		/// <summary>
		/// Turns a Sort string such as "[Order Date] DESC, Name" into column sort orders. It clears
		/// current sorting, splits on commas, takes the bracketed or space-ended name, marks
		/// Descending when the rest ends in DESC, and adds each found column once.
		/// </summary>
		void ParseColumnSortString(string sortStr) {
			int prevDelim = 0;
			DataColumnInfo column;
			InternalClearSorting();
			if(sortStr == "") return;

			do {
				int nextDelim = sortStr.IndexOf(',', prevDelim);
				string str;
				if(nextDelim == -1) {
					str = sortStr.Substring(prevDelim);
				} else {
					str = sortStr.Substring(prevDelim, nextDelim - prevDelim);
				}
				// When no comma is left, nextDelim is -1, so prevDelim becomes 0 and the loop
				// stops after this last piece.
				prevDelim = nextDelim + 1;
				str = str.Trim();
				if(str != "") {
					ColumnSortOrder so = ColumnSortOrder.Ascending;
					if(str[0] == '[') { // check for MSSql syntax
						nextDelim = str.IndexOf(']');
						// Steps past the closing bracket so the suffix check starts after the
						// name; without a closing bracket the whole piece is the name.
						if(nextDelim != -1)  nextDelim++;
					} else {
						nextDelim = str.IndexOf(' '); // check for desc at the end of string
					}
					
					// Trace: for "[Order Date] DESC" the cut is at 12, the rest " DESC" sets
					// Descending, and "[Order Date]" is then stripped to "Order Date".
					if(nextDelim != -1) {
						if(nextDelim < str.Length && str.Substring(nextDelim).ToUpper().EndsWith("DESC")) so = ColumnSortOrder.Descending;
						str = str.Substring(0, nextDelim);
					}
					if(str.Length > 1) {
						if(str.StartsWith("[") && str.EndsWith("]")) {
							str = str.Substring(1, str.Length - 2);
						} 
						str = ConvertColumnName(str, false, true);
					}
					column = Columns[str];
					// A name not in Columns, or a column already given an order earlier in the
					// string, is skipped.
					if(column != null && column.SortOrder == ColumnSortOrder.None) {
						column.SortOrder = so;
						SortColumns.Add(column);
					}
				}
			} while(prevDelim != 0);
		}

		/// <summary>
		/// A negative target returns false with no change, and an old index below -1 is treated as
		/// a plain add.
		/// </summary>
		protected override bool DoRowMoved(int oldIndex, int newIndex) {
			if(newIndex < 0) return false;
			if(oldIndex < -1)
				return DoRowAdded(newIndex);

			DataRow oldRow = DataAdapter.GetDataRow(oldIndex);
			DataRow newRow = DataAdapter.GetDataRow(newIndex);

			if(oldRow == null || newRow == null) return false;

			// A new row committed into a sorted view moves from past the shown rows, where the
			// controller never had it; the remove and add then happen at its new place, and the
			// ItemAdded that follows puts it in.
			if(oldIndex >= VisibleCount) oldIndex = newIndex;
			bool reSorted = false;
			// The non-short-circuit | makes both the delete and the add run; if either reports a
			// re-sort, the visible list is rebuilt.
			reSorted |= InternalRowDeleted(oldIndex, false) | InternalRowAdded(newIndex, false);
			if(IsGroupMode) CalcGroupsSummary();
			UpdateTotalSummary(newIndex);
			if(reSorted) {
				MakeVisibleRowList();
				RaiseVisibleListChanged();
			}
			return reSorted;
		}

		/// <summary>
		/// A Detached row is the uncommitted new row counted by DetachedRowCount, so it is not
		/// added until it gets a real state.
		/// </summary>
		protected override bool CanRowAdded(int rowHandle) {
			DataRowView drw = DataAdapter.GetDataRowView(rowHandle);
			if(drw == null) return false;
			DataRowState state = drw.Row.RowState;
			if(state == DataRowState.Detached) return false;
			return true;
		}
	}
}

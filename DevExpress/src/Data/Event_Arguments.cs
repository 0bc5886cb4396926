/*
 * Holds small immutable event payloads for master-detail expand and collapse and for new-row
 * setup. Also holds a column sort or group descriptor, and a collection that compares two such
 * lists entry by entry.
 */
using System;
using System.Collections;

namespace DevExpress.Data {
	/// <summary>
	/// The master controller raises this when a detail for a row and relation opens or closes;
	/// DetailInfo is the affected detail record.
	/// </summary>
	public class DataMasterRowEventArgs : EventArgs {
		int rowHandle, relationIndex;
		RowDetailInfo detailInfo;
		public DataMasterRowEventArgs(int rowHandle, int relationIndex, RowDetailInfo detailInfo) {
			this.rowHandle = rowHandle;
			this.relationIndex = relationIndex;
			this.detailInfo = detailInfo;
		}
		public int RowHandle { get { return rowHandle; } }
		public int RelationIndex { get { return relationIndex; } }
		public RowDetailInfo DetailInfo { get { return detailInfo; } }
	}

	public class InitNewRowEventArgs : EventArgs {
		int rowHandle;
		public InitNewRowEventArgs(int rowHandle) {
			this.rowHandle = rowHandle;
		}
		public int RowHandle { get { return rowHandle; } }
	}

	public class ColumnGroupSortInfo {
		int columnHandle, groupIndex;
		object tag;
		ColumnSortOrder order;

		/// <summary>
		/// The default marks an unset entry: no column, no group level and no sort order.
		/// </summary>
		public ColumnGroupSortInfo() : this(-1, -1, ColumnSortOrder.None, null) { }

		public ColumnGroupSortInfo(int columnHandle, int groupIndex, ColumnSortOrder order, object tag) {
			this.columnHandle = columnHandle;
			this.groupIndex = groupIndex;
			this.order = order;
			this.tag = tag;
		}
		public object Tag { get { return tag; } }
		public int ColumnHandle { get { return columnHandle; } }
		public ColumnSortOrder Order { get { return order; } }
		public int GroupIndex { get { return groupIndex; } }

		public virtual bool IsEquals(ColumnGroupSortInfo si) {
			// Tag is compared by reference, so two equal boxed values in Tag count as different.
			return si.ColumnHandle == ColumnHandle && si.GroupIndex == GroupIndex && si.Order == Order && si.Tag == Tag;
		}
	}

	public class ColumnGroupSortInfoCollection : System.Collections.CollectionBase {
		public ColumnGroupSortInfo this[int index] { 
			get {
				return List[index]  as ColumnGroupSortInfo;
			}
		}

		public virtual void Add(ColumnGroupSortInfo sInfo) {
			List.Add(sInfo);
		}
		public virtual void Remove(ColumnGroupSortInfo sInfo) {
			List.Remove(sInfo);
		}
		/// <summary>
		/// Order matters: the same entries in a different order are not equal.
		/// </summary>
		public virtual bool IsEquals(ColumnGroupSortInfoCollection coll) {
			if(Count != coll.Count) return false;
			for(int i = 0; i < Count; i ++)
				if(!this[i].IsEquals(coll[i])) return false;
			return true;
		}
	}
}

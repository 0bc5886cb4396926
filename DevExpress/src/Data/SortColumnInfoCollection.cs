/*
 * Read-only list of sort entries built from an array or from DataColumnInfo sort settings.
 */
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	public class SortColumnInfoCollection: System.Collections.ReadOnlyCollectionBase {
		public SortColumnInfoCollection(SortColumnInfo[] sortInfos) {
			foreach(SortColumnInfo info in sortInfos) {
				Add(info);
			}
		}
		internal SortColumnInfoCollection(ArrayList dataColumnSortList) {
			foreach(DataColumnInfo info in dataColumnSortList) {
				Add(new SortColumnInfo(info.PropertyDescriptor, info.SortOrder));
			}
		}
		protected virtual int Add(SortColumnInfo sortInfo) {
			// Add returns -1 and skips null entries and entries with order None.
			if(sortInfo == null || sortInfo.Order == ColumnSortOrder.None) return -1;
			// A second entry for the same descriptor is dropped, so Price descending followed by
			// Price ascending keeps only descending.
			if(this[sortInfo.PropertyDescriptor] != null) return -1;
			return this.InnerList.Add(sortInfo);
		}
		public SortColumnInfo this[int index] { get { return this.InnerList[index] as SortColumnInfo; }}
		public SortColumnInfo this[PropertyDescriptor propertyDescriptor] {
			get {
				for(int i = 0; i < this.Count; i ++) {
					SortColumnInfo info = this[i];
					// Descriptors are matched by reference in a linear scan.
					if(info.PropertyDescriptor == propertyDescriptor) return info;
				}
				return null;
			}
		} 
	}
}

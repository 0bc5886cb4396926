/*
 * Immutable pair of a property descriptor and its sort direction; SortColumnInfoCollection builds
 * these from DataColumnInfo entries.
 */
using System.ComponentModel;

namespace DevExpress.Data {
	public class SortColumnInfo {
		PropertyDescriptor _propertyDescriptor;
		ColumnSortOrder _order;
		public SortColumnInfo(PropertyDescriptor propertyDescriptor, ColumnSortOrder order) {
			_propertyDescriptor = propertyDescriptor;
			_order = order;
		}
		public PropertyDescriptor PropertyDescriptor { get { return _propertyDescriptor; }}
		public ColumnSortOrder Order { get { return _order; } }
	}
}

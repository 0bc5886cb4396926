/*
 * Interfaces a list can implement to give index-based row and cell access with its own columns,
 * sorting by a string expression or by a collection of sort columns, and a row filter string.
 */
using System.ComponentModel;

namespace DevExpress.Data
{
	public interface IXtraList
	{
		PropertyDescriptorCollection GetColumns();
		object GetRow(int rowIndex);
		object GetRowValue(int rowIndex, int columnIndex);
		void SetRowValue(int rowIndex, int columnIndex, object newValue);		
	}

	public interface IXtraSortable
	{
		string Sort { get; set; }
		bool CanSortColumn(PropertyDescriptor p);
		bool SupportsSorting { get; }
	}
	public interface IXtraSortableEx
	{
		SortColumnInfoCollection SortCollection { get; set; }
		bool CanSortColumn(PropertyDescriptor p);
		bool SupportsSorting { get; }
	}

	public interface IXtraRowFilter
	{
		string RowFilter { get; set; }
	}

}

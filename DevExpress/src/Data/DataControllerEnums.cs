/*
 * Editing-mode transitions and the sort directions of a column.
 */
namespace DevExpress.Data {
	public enum EditingModeEnum { Start, End, Cancel }

	public enum ColumnSortOrder {
		None,
		Ascending,
		Descending
	};
}

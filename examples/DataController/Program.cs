/*
 * Walks the data controllers through a DataSet's Orders table, which is linked to Lines, and then
 * through a plain List<Person>. It sorts, expands a detail relation, commits one edit and cancels
 * another, and appends a row. It also checks that the manager's CurrentRow and the shared
 * BindingContext's CurrencyManager stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;

// Binds a master-detail DataSet and then a List of objects through the data controllers.
class Program {
	class Person {
		public string Name { get; set; }
		public int Age { get; set; }
	}

	static void Print(string title, CustomDataController c) {
		Console.WriteLine(title);
		for(int r = 0; r < c.VisibleCount; r++) {
			string line = "  " + r + ":";
			for(int col = 0; col < c.Columns.Count; col++) line += " " + c.GetRowValue(r, col);
			Console.WriteLine(line);
		}
	}

	static void Main() {
		DataSet ds = new DataSet();
		DataTable orders = ds.Tables.Add("Orders");
		orders.Columns.Add("Id", typeof(int));
		orders.Columns.Add("Customer");
		orders.Columns.Add("Order Date", typeof(DateTime));
		DataTable lines = ds.Tables.Add("Lines");
		lines.Columns.Add("OrderId", typeof(int));
		lines.Columns.Add("Product");
		ds.Relations.Add("OrderLines", orders.Columns["Id"], lines.Columns["OrderId"]);
		orders.Rows.Add(1, "Smith", new DateTime(2024, 3, 1));
		orders.Rows.Add(2, "Adams", new DateTime(2024, 1, 5));
		orders.Rows.Add(3, "Smith", new DateTime(2024, 2, 9));
		lines.Rows.Add(1, "Pens");
		lines.Rows.Add(1, "Ink");
		lines.Rows.Add(2, "Paper");
		ds.AcceptChanges();

		BindingContext context = new BindingContext();
		CurrencyDataManager manager = new CurrencyDataManager();
		manager.SetDataSource(ds, "Orders", context, false);
		// Reading the CurrencyManager from the same BindingContext that was passed to
		// SetDataSource lets the position checks below compare it with the data manager.
		CurrencyManager cm = (CurrencyManager)context[ds, "Orders"];
		DataViewDataController c = (DataViewDataController)manager.DataController;
		foreach(DataColumnInfo col in c.Columns) Console.WriteLine("Column " + col.Handle + ": " + col.Name + " (" + col.Type.Name + ")");
		Print("Rows:", c);

		ColumnGroupSortInfoCollection sort = new ColumnGroupSortInfoCollection();
		sort.Add(new ColumnGroupSortInfo(1, -1, ColumnSortOrder.Ascending, null));
		// Sorts by column handle 1 ascending, then by handle 2 descending; with Customer and Order
		// Date at those handles, the rows come out as Adams first, then the two Smith orders,
		// newest first.
		sort.Add(new ColumnGroupSortInfo(2, -1, ColumnSortOrder.Descending, null));
		c.ChangeSorting(sort);
		Console.WriteLine("View sort: " + c.DataAdapter.DataView.Sort);
		foreach(DataColumnInfo col in c.SortColumns) Console.WriteLine("  sorted by " + col.Name + " " + col.SortOrder);
		Print("Sorted rows:", c);

		// Relation 0 is OrderLines, the only relation on Orders, so the detail list holds the
		// Lines rows whose OrderId equals that order's Id.
		RowDetailInfo detail = c.ExpandDetail(1, 0, null);
		Console.WriteLine("Details of row 1 (" + c.GetRelationName(1, 0) + "):");
		foreach(DataRowView line in (DataView)detail.DetailList) Console.WriteLine("  " + line["Product"]);

		manager.CurrentRow = 0;
		manager.BeginEdit();
		c.SetRowValue(0, 1, "Baker");
		manager.EndEdit();
		manager.CurrentRow = 2;
		manager.BeginEdit();
		c.SetRowValue(2, 1, "Nobody");
		// Row 2's edit ends with CancelEdit instead of EndEdit, to show that the change is not
		// kept.
		manager.CancelEdit();
		Print("After editing row 0 and cancelling an edit of row 2:", c);

		manager.AddNewRow(true);
		// The new row is addressed through CurrentRow after AddNewRow, and EndEdit commits all
		// three values together.
		c.SetRowValue(manager.CurrentRow, 0, 4);
		c.SetRowValue(manager.CurrentRow, 1, "Clark");
		c.SetRowValue(manager.CurrentRow, 2, new DateTime(2024, 4, 2));
		manager.EndEdit();
		Print("After adding Clark:", c);
		// Clark sorts between Adams and Smith, so if the sort is reapplied the expanded Smith
		// order moves down one place; this line shows which master handle the detail now records.
		Console.WriteLine("Details of Smith now under row " + detail.RowInfo.MasterRowHandle);

		manager.CurrentRow = 3;
		Console.WriteLine("CurrentRow 3 -> CurrencyManager.Position " + cm.Position);
		cm.Position = 1;
		Console.WriteLine("CurrencyManager.Position 1 -> CurrentRow " + manager.CurrentRow);

		List<Person> people = new List<Person>();
		people.Add(new Person { Name = "Zoe", Age = 31 });
		people.Add(new Person { Name = "Ann", Age = 25 });
		CurrencyDataManager listManager = new CurrencyDataManager();
		// List<Person> implements IList but not IBindingList or the sorting interfaces, so through
		// ListDataAdapter it raises no change notifications and is sorted in place by the row
		// comparer.
		listManager.SetDataSource(people, "", context, false);
		ListDataController lc = (ListDataController)listManager.DataController;
		foreach(DataColumnInfo col in lc.Columns) Console.WriteLine("List column " + col.Handle + ": " + col.Name);
		sort = new ColumnGroupSortInfoCollection();
		sort.Add(new ColumnGroupSortInfo(0, -1, ColumnSortOrder.Ascending, null));
		// With Name at handle 0, as the listing above prints, ascending order puts Ann before Zoe.
		lc.ChangeSorting(sort);
		Print("List sorted by Name:", lc);
	}
}

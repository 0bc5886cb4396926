using System;
using System.Data;
using DevExpress.Data;

namespace Tests.DataController
{
    /// <summary>
    /// Test data: an Orders table (Id, Customer, Order Date) with a Lines child table, and
    /// controllers over the orders view.
    /// </summary>
    static class Orders
    {
        public static DataSet Create(bool accept = true)
        {
            DataSet ds = new DataSet();
            DataTable orders = ds.Tables.Add("Orders");
            orders.Columns.Add("Id", typeof(int));
            orders.Columns.Add("Customer");
            orders.Columns.Add("Order Date", typeof(DateTime));
            DataTable lines = ds.Tables.Add("Lines");
            lines.Columns.Add("OrderId", typeof(int));
            lines.Columns.Add("Product");
            ds.Relations.Add("OrderLines", orders.Columns["Id"], lines.Columns["OrderId"]);
            orders.Rows.Add(1, "b", new DateTime(2024, 1, 1));
            orders.Rows.Add(2, "d", new DateTime(2024, 1, 2));
            orders.Rows.Add(3, "f", new DateTime(2024, 1, 3));
            lines.Rows.Add(2, "Pens");
            lines.Rows.Add(2, "Ink");
            if (accept) ds.AcceptChanges();
            return ds;
        }

        /// <summary>A controller over the view, with no manager bound.</summary>
        public static DataViewDataController Controller(DataView view)
        {
            DataViewDataController c = new DataViewDataController(new CurrencyDataManager());
            c.DataSource = view;
            return c;
        }

        /// <summary>The first column of every shown row, joined.</summary>
        public static string Ids(CustomDataController c)
        {
            string s = "";
            for (int r = 0; r < c.VisibleCount; r++) s += c.GetRowValue(r, 0);
            return s;
        }
    }
}

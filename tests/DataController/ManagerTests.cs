/*
 * Checks CurrencyDataManager as the link between a WinForms BindingContext and a data controller.
 * SetDataSource picks a controller to fit the source and disposes the old one. The current row and
 * the CurrencyManager position are kept in step, and BeginEdit, EndEdit, CancelEdit and AddNewRow
 * are passed through to the bound rows. xUnit makes a new instance per test, so the fields give
 * every test a fresh data set, context and manager.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using Xunit;

namespace Tests.DataController
{
    public class ManagerTests
    {
        DataSet ds = Orders.Create();
        BindingContext context = new BindingContext();
        CurrencyDataManager manager = new CurrencyDataManager();

        CurrencyManager Bind()
        {
            // The context and data member match the lookup below, so the returned CurrencyManager
            // is the one the manager is bound to.
            manager.SetDataSource(ds, "Orders", context, false);
            return (CurrencyManager)context[ds, "Orders"];
        }

        [Fact]
        public void SetDataSource_MakesTheControllerThatFitsAndOwnsIt()
        {
            Bind();
            DataViewDataController c = Assert.IsType<DataViewDataController>(manager.DataController);
            Assert.Same(((CurrencyManager)context[ds, "Orders"]).List, c.DataSource);
            Assert.Equal(3, c.VisibleCount);
            bool disposed = false;
            c.Disposed += (s, e) => disposed = true;

            List<Person> people = new List<Person> { new Person("Ann", 25) };
            // Rebinding to a plain list must dispose the DataView controller and replace it with a
            // ListDataController.
            manager.SetDataSource(people, "", context, false);

            Assert.True(disposed);
            Assert.Same(people, Assert.IsType<ListDataController>(manager.DataController).DataSource);
            Assert.True(manager.CheckDataSource(people, "", context));
        }

        [Fact]
        public void CurrentRow_AndCurrencyManagerPosition_FollowEachOther()
        {
            CurrencyManager cm = Bind();
            manager.CurrentRow = 2;
            Assert.Equal(2, cm.Position);
            cm.Position = 1;
            Assert.Equal(1, manager.CurrentRow);
            // NewItemRow is not a list position, so the CurrencyManager keeps its last position,
            // 1.
            manager.CurrentRow = CustomDataController.NewItemRow;
            Assert.Equal(1, cm.Position);
        }

        [Fact]
        public void EndEdit_CommitsAndCancelEdit_RestoresTheCurrentRow()
        {
            Bind();
            DataRow row = ds.Tables["Orders"].Rows[1];
            manager.CurrentRow = 1;
            manager.BeginEdit();
            Assert.True(manager.IsEditingMode);
            // Column 1 is Customer. The value reaches the DataRow only on EndEdit, after which the
            // row is Modified.
            manager.DataController.SetRowValue(1, 1, "x");
            manager.EndEdit();
            Assert.False(manager.IsEditingMode);
            Assert.Equal("x", row["Customer"]);
            Assert.Equal(DataRowState.Modified, row.RowState);

            List<ListChangedType> changes = new List<ListChangedType>();
            manager.ListChanged += (s, e) => changes.Add(e.ListChangedType);
            manager.BeginEdit();
            manager.DataController.SetRowValue(1, 1, null);
            // CancelEdit restores "x" and reports the change as ItemChanged.
            manager.CancelEdit();
            Assert.Equal("x", row["Customer"]);
            Assert.Contains(ListChangedType.ItemChanged, changes);
        }

        [Fact]
        public void AddNewRow_KeepsTheDetachedRowOutUntilEndEdit()
        {
            CurrencyManager cm = Bind();
            CustomDataController c = manager.DataController;

            // The new row is current at handle 3 but is not yet counted: DataRowCount and
            // VisibleCount stay 3 until EndEdit adds it.
            manager.AddNewRow(true);
            Assert.Equal(3, manager.CurrentRow);
            Assert.Equal(3, c.DataRowCount);
            Assert.Equal(3, c.VisibleCount);
            Assert.False(c.InAddNewRow);

            c.SetRowValue(3, 0, 4);
            manager.EndEdit();
            Assert.Equal(4, c.DataRowCount);
            Assert.Equal("1234", Orders.Ids(c));
            // The committed row stays Added because the data set is not accepted afterwards.
            Assert.Equal(DataRowState.Added, ds.Tables["Orders"].Rows[3].RowState);
        }

        class ValuesController : DataViewDataController
        {
            public ValuesController() : base(new CurrencyDataManager()) { }
            /// <summary>
            /// Exposes the protected GetColumnValues for column 1 (Customer).
            /// </summary>
            public object[] Values(int max, bool filteredOut) { return GetColumnValues(1, max, filteredOut); }
        }

        [Fact]
        public void GetColumnValues_WithFilteredOutRowsReadsTableInStorageOrder()
        {
            DataTable orders = ds.Tables["Orders"];
            orders.Rows[0]["Customer"] = System.DBNull.Value;
            orders.DefaultView.Sort = "Id DESC";
            orders.DefaultView.RowFilter = "Id > 1";
            ValuesController c = new ValuesController();
            c.DataSource = orders.DefaultView;

            // Without filtered-out rows, values follow the view: filter Id > 1 and sort Id DESC
            // give Id 3 then Id 2.
            Assert.Equal(new object[] { "f", "d" }, c.Values(-1, false));
            // With filtered-out rows, the table is read in storage order up to max. Row 0,
            // filtered out and set to DBNull, comes back as null, and Id 2 gives "d".
            Assert.Equal(new object[] { null, "d" }, c.Values(2, true));
        }
    }
}

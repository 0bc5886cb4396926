/*
 * Checks that sorting set through a data controller becomes a DataView.Sort or list order, and
 * that a view's own Sort string is read back into SortColumns. Repeated, unsorted or unknown
 * columns are left out. ReadBack shows the result as name and order pairs so each case compares as
 * one string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.Data;
using Xunit;

namespace Tests.DataController
{
    public class SortingTests
    {
        static string ReadBack(CustomDataController c)
        {
            return string.Join(",", c.SortColumns.Cast<DataColumnInfo>().Select(col => col.Name + " " + col.SortOrder));
        }

        [Fact]
        public void ChangeSorting_WritesViewSortAndReadsItBack()
        {
            DataView view = Orders.Create().Tables["Orders"].DefaultView;
            DataViewDataController c = Orders.Controller(view);
            view.Table.Rows.Add(4, "d", new System.DateTime(2024, 2, 1));
            ColumnGroupSortInfoCollection sort = new ColumnGroupSortInfoCollection();
            // Column 1 appears twice. Only its first, ascending entry is kept, so the later
            // descending one never reaches view.Sort.
            sort.Add(new ColumnGroupSortInfo(1, -1, ColumnSortOrder.Ascending, null));
            sort.Add(new ColumnGroupSortInfo(2, -1, ColumnSortOrder.Descending, null));
            sort.Add(new ColumnGroupSortInfo(1, -1, ColumnSortOrder.Descending, null));

            c.ChangeSorting(sort);

            // Names are bracketed, since Order Date has a space, and only descending columns get
            // DESC.
            Assert.Equal("[Customer],[Order Date] DESC", view.Sort);
            Assert.Equal("Customer Ascending,Order Date Descending", ReadBack(c));
            // The added Id 4 sorts by customer, and ties are broken by Order Date descending,
            // giving 1, 4, 2, 3.
            Assert.Equal("1423", Orders.Ids(c));
        }

        [Theory]
        [InlineData("[Order Date] DESC, Id", "Order Date Descending,Id Ascending")]
        [InlineData("Customer desc", "Customer Descending")]
        [InlineData("[customer], Id", "Id Ascending")]
        [InlineData("Id, Id DESC", "Id Ascending")]
        public void ViewSort_IsReadBackIntoSortColumns(string viewSort, string expected)
        {
            DataView view = Orders.Create().Tables["Orders"].DefaultView;
            DataViewDataController c = Orders.Controller(view);

            view.Sort = viewSort;

            Assert.Equal(expected, ReadBack(c));
        }

        [Fact]
        public void SortColumnInfoCollection_SkipsUnsortedAndRepeatedDescriptors()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(Person));
            // Entries with order None, null entries, and a later entry for an already listed
            // descriptor are all skipped.
            SortColumnInfoCollection coll = new SortColumnInfoCollection(new[] {
                new SortColumnInfo(props["Age"], ColumnSortOrder.None),
                new SortColumnInfo(props["Name"], ColumnSortOrder.Descending),
                null,
                new SortColumnInfo(props["Name"], ColumnSortOrder.Ascending),
                new SortColumnInfo(props["Age"], ColumnSortOrder.Ascending) });

            Assert.Equal(new[] { "Name Descending", "Age Ascending" },
                coll.Cast<SortColumnInfo>().Select(i => i.PropertyDescriptor.Name + " " + i.Order));
        }

        [Fact]
        public void ListSort_ReordersPlainListOrPassesSortableColumnsToXtraSortable()
        {
            List<Person> people = new List<Person> { new Person("Zoe", 31), new Person("Ann", 25), new Person("Bob", 25) };
            ListDataController c = new ListDataController(new CurrencyDataManager());
            c.DataSource = people;
            ColumnGroupSortInfoCollection sort = new ColumnGroupSortInfoCollection();
            sort.Add(new ColumnGroupSortInfo(1, -1, ColumnSortOrder.Descending, null));
            sort.Add(new ColumnGroupSortInfo(0, -1, ColumnSortOrder.Ascending, null));

            // A plain list is sorted in place: Age descending, then Name ascending, so Zoe (31)
            // comes first and Ann before Bob at 25.
            c.ChangeSorting(sort);
            Assert.Equal("Zoe,Ann,Bob", string.Join(",", people.Select(p => p.Name)));
            Assert.Equal("Age Descending,Name Ascending", ReadBack(c));

            SortableList sortable = new SortableList { new Person("Zoe", 31) };
            c.DataSource = sortable;
            // For an IXtraSortable list, only the columns it says it can sort are passed, so Age
            // is dropped and Sort becomes "[Name]".
            c.ChangeSorting(sort);
            Assert.Equal("[Name]", sortable.Sort);
        }
    }
}

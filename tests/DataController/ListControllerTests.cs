/*
 * Checks how ListDataController reads a bound list. It finds columns, edit and delete rights, and
 * sorting support from whichever list interface the object offers, falling back to its first row.
 * The small list types below each expose one of those interfaces so each fallback can be tried
 * alone.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using Xunit;

namespace Tests.DataController
{
    public class Person
    {
        public Person(string name, int age) { Name = name; Age = age; }
        public string Name { get; set; }
        public int Age { get; set; }
    }

    public class SortableList : List<Person>, IXtraSortable
    {
        /// <summary>
        /// Switches SupportsSorting, so one instance can be tested with sorting offered and
        /// refused.
        /// </summary>
        public bool Supports = true;
        public string Sort { get; set; }
        /// <summary>
        /// Only Name is sortable, so Name (column 0) can sort and Age (column 1) cannot.
        /// </summary>
        public bool CanSortColumn(PropertyDescriptor p) { return p.Name == "Name"; }
        public bool SupportsSorting { get { return Supports; } }
    }

    /// <summary>An empty list that names its columns through ITypedList, or IXtraList as well.</summary>
    public class TypedList : ArrayList, ITypedList
    {
        public string GetListName(PropertyDescriptor[] accessors) { return ""; }
        public virtual PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] accessors)
        {
            return TypeDescriptor.GetProperties(typeof(Person));
        }
    }

    public class XtraList : TypedList, IXtraList
    {
        /// <summary>
        /// Names only Age, unlike the Name and Age of the TypedList base. A column list of just
        /// "Age" therefore proves GetColumns wins over GetItemProperties.
        /// </summary>
        public PropertyDescriptorCollection GetColumns()
        {
            return new PropertyDescriptorCollection(new[] { TypeDescriptor.GetProperties(typeof(Person))["Age"] });
        }
        public object GetRow(int rowIndex) { return null; }
        public object GetRowValue(int rowIndex, int columnIndex) { return null; }
        public void SetRowValue(int rowIndex, int columnIndex, object newValue) { }
    }

    public class ListControllerTests
    {
        static ListDataController Bind(object list)
        {
            ListDataController c = new ListDataController(new CurrencyDataManager());
            c.DataSource = list;
            return c;
        }

        static string ColumnNames(CustomDataController c)
        {
            return string.Join(",", Enumerable.Range(0, c.Columns.Count).Select(i => c.Columns[i].Name));
        }

        [Fact]
        public void Columns_ComeFromXtraListTypedListManagerThenFirstRow()
        {
            // Columns come from IXtraList first, then ITypedList, then the first row. An empty
            // untyped List<Person> therefore gets none.
            Assert.Equal("Age", ColumnNames(Bind(new XtraList())));
            Assert.Equal("Name,Age", ColumnNames(Bind(new TypedList())));
            Assert.Equal("", ColumnNames(Bind(new List<Person>())));
            Assert.Equal("Name,Age", ColumnNames(Bind(new List<Person> { new Person("Ann", 25) })));

            // An empty list bound through the manager still gets Person's columns, which the
            // controller does not find for an empty list bound directly.
            CurrencyDataManager manager = new CurrencyDataManager();
            manager.SetDataSource(new List<Person>(), "", new BindingContext(), false);
            Assert.Equal("Name,Age", ColumnNames(manager.DataController));
        }

        [Fact]
        public void AllowEditAndDelete_FromBindingListElseFromReadOnlyAndFixedSize()
        {
            // BindingList's own AllowRemove and AllowEdit decide the rights.
            BindingList<Person> fixedList = new BindingList<Person> { AllowRemove = false, AllowEdit = false };
            Assert.False(Bind(fixedList).AllowDelete || Bind(fixedList).AllowEdit);
            Assert.True(Bind(new List<Person>()).AllowDelete && Bind(new List<Person>()).AllowEdit);
            // Without a BindingList, a read-only list allows neither edit nor delete. A fixed-size
            // array allows edit but not delete, and null allows neither.
            Assert.False(Bind(new ReadOnlyCollection<Person>(new List<Person>())).AllowDelete || Bind(new ReadOnlyCollection<Person>(new List<Person>())).AllowEdit);
            Assert.False(Bind(new[] { new Person("Ann", 25) }).AllowDelete);
            Assert.True(Bind(new[] { new Person("Ann", 25) }).AllowEdit);
            Assert.False(Bind(null).AllowDelete || Bind(null).AllowEdit);
        }

        [Fact]
        public void CanSort_FromSortingInterfaceElseRowsOrTypedList()
        {
            SortableList sortable = new SortableList { new Person("Ann", 25) };
            // IXtraSortable decides when present: SupportsSorting false turns sorting off even
            // though the list has a row.
            sortable.Supports = false;
            Assert.False(Bind(sortable).CanSort);
            sortable.Supports = true;
            ListDataController c = Bind(sortable);
            Assert.True(c.CanSort);
            Assert.True(c.CanSortColumn(0));
            Assert.False(c.CanSortColumn(1));
            // An empty plain list cannot sort, a typed list can even when empty, and a plain list
            // with a row can.
            Assert.False(Bind(new List<Person>()).CanSort);
            Assert.True(Bind(new TypedList()).CanSort);
            Assert.True(Bind(new List<Person> { new Person("Ann", 25) }).CanSort);
        }
    }
}

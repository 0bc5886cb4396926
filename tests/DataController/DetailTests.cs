/*
 * Checks how DataViewDataController tracks expanded master-detail rows over an Orders data set
 * built by the Orders helper. Each RowDetailInfo keeps its master row handle, and that handle must
 * follow the row when the sorted DataView inserts, deletes, re-sorts or commits a new row.
 * Expanding and collapsing also raise MasterRowExpanded and MasterRowCollapsed, and collapsing
 * disposes the view component passed at expansion.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.Data;
using Xunit;

namespace Tests.DataController
{
    public class DetailTests
    {
        [Fact]
        public void ExpandDetail_OpensChildViewOnceAndCollapseDisposesIt()
        {
            DataViewDataController c = Orders.Controller(Orders.Create().Tables["Orders"].DefaultView);
            List<string> events = new List<string>();
            c.MasterRowExpanded += (s, e) => events.Add("expanded " + e.RowHandle);
            c.MasterRowCollapsed += (s, e) => events.Add("collapsed " + e.RowHandle);
            System.ComponentModel.Component view = new System.ComponentModel.Component();
            bool disposed = false;
            view.Disposed += (s, e) => disposed = true;

            // Row 1 is expanded for relation 0 with a component standing in as its child view.
            // That component is what CollapseDetail later disposes.
            RowDetailInfo detail = c.ExpandDetail(1, 0, view);

            Assert.Equal(2, ((DataView)detail.DetailList).Count);
            // A second expansion of the same row and relation returns the existing detail rather
            // than building a new one.
            Assert.Same(detail, c.ExpandDetail(1, 0, null));
            Assert.Same(view, c.GetDetailDataViewController(1, -1));
            // Row 0 has no child rows for relation 0; row 1 has two.
            Assert.True(c.IsMasterRowEmpty(0, 0));
            Assert.False(c.IsMasterRowEmpty(1, 0));
            c.CollapseDetail(view);
            Assert.True(disposed);
            Assert.False(c.IsExistDetailDataView(1));
            Assert.Equal(new[] { "expanded 1", "collapsed 1" }, events);
        }

        [Fact]
        public void DetailHandles_ShiftOnInsertAndRemoval()
        {
            DataView view = Orders.Create().Tables["Orders"].DefaultView;
            view.Sort = "Customer";
            DataViewDataController c = Orders.Controller(view);
            RowDetailInfo d = c.ExpandDetail(1, 0, null);
            RowDetailInfo f = c.ExpandDetail(2, 0, null);

            // Customer "a" sorts first under Sort = "Customer", so both expanded rows move down
            // one handle.
            view.Table.Rows.Add(9, "a", null);
            Assert.Equal(2, d.RowInfo.MasterRowHandle);
            Assert.Equal(3, f.RowInfo.MasterRowHandle);

            // Deleting handle 2, the master of d, clears d's details. f's master moves back up to
            // handle 2.
            view.Delete(2);
            Assert.Empty(d.RowInfo.Details);
            Assert.Same(f.RowInfo, c.GetDetail(2));
        }

        [Fact]
        public void DetailHandles_FollowMovedRow()
        {
            DataView view = Orders.Create().Tables["Orders"].DefaultView;
            view.Sort = "Customer";
            DataViewDataController c = Orders.Controller(view);
            RowDetailInfo b = c.ExpandDetail(0, 0, null);
            RowDetailInfo d = c.ExpandDetail(1, 0, null);

            // Renaming the first customer to "z" moves Id 1 to the end (order 2, 3, 1). Its detail
            // moves from 0 to 2, and d's from 1 to 0.
            view[0]["Customer"] = "z";

            Assert.Equal("231", Orders.Ids(c));
            Assert.Equal(2, b.RowInfo.MasterRowHandle);
            Assert.Equal(0, d.RowInfo.MasterRowHandle);
        }

        [Fact]
        public void DetailHandles_ShiftOnceWhenNewRowIsCommittedIntoSortedView()
        {
            // Rows never accepted are all Added, like the committed row.
            DataView view = Orders.Create(false).Tables["Orders"].DefaultView;
            view.Sort = "Customer";
            DataViewDataController c = Orders.Controller(view);
            RowDetailInfo d = c.ExpandDetail(1, 0, null);

            // The new row (Id 4, customer "c") sorts between Ids 1 and 2. d must shift from 1 to 2
            // exactly once, even though the add and the commit both change the view.
            DataRowView row = view.AddNew();
            row["Id"] = 4;
            row["Customer"] = "c";
            row.EndEdit();

            Assert.Equal("1423", Orders.Ids(c));
            Assert.Equal(2, d.RowInfo.MasterRowHandle);
        }
    }
}

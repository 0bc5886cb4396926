/*
 * Opens the statistics window, runs each report over a seeded date range and compares its rows and
 * totals line with fixed expected values or with sums taken straight from the database. Report is
 * shared by all tests: it sets the range, queries, flattens the grid and can act on the dialog
 * before it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LxGrdView;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        /// <summary>
        /// 统计报表 → button: 查询 for the seeded range 2026-11-01..2026-12-10, then act; returns the grid's
        /// rows and its totals line, cells joined by commas (dates as MM-dd).
        /// </summary>
        private static List<string> Report(string button, Action<Form> act = null)
        {
            List<string> lines = new List<string>();
            TjBb.Form1 main = new TjBb.Form1();
            main.Show();
            Control panel = main.Controls["baoBiaoZKJ1"];
            Ui.Run(() => ((Button)panel.Controls[button]).PerformClick(), f =>
            {
                ((DateTimePicker)f.Controls["dateTimePicker1"]).Value = new DateTime(2026, 11, 1);
                ((DateTimePicker)f.Controls["dateTimePicker2"]).Value = new DateTime(2026, 12, 10);
                ((Button)f.Controls["glassButton1"]).PerformClick();
                LxGridView g = (LxGridView)f.Controls["lxGridView1"];
                // Cells are joined in order; dates become MM-dd and null cells empty strings.
                foreach (DataGridViewRow r in g.xg.Rows)
                    lines.Add(string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value is DateTime ? ((DateTime)c.Value).ToString("MM-dd") : Convert.ToString(c.Value))));
                // The totals line is added last, so Last() reads it.
                lines.Add(string.Join(",", g.HeJi()));
                if (act != null) act(f);
            });
            main.Close();
            return lines;
        }

        [Fact]
        public void MemberConsumptionPerMember()
        {
            // The totals line sums the member rows: 2 + 1 = 3 and 180 + 180 = 360.
            Assert.Equal(new[] { "A0001,赵敏,2,180", "A0002,钱进,1,180", "合计,,3,360" }, Report("glassButton3"));
        }

        [Fact]
        public void MemberStatusTotalsMatchMembers()
        {
            // Totals must match the whole member table, not only the date range.
            string[] he = Report("glassButton4").Last().Split(',');
            Assert.Equal("合计", he[0]);
            Assert.Equal(Db.Number("select count(*) from member"), double.Parse(he[2]));
            Assert.Equal(Db.Number("select sum(卡内余额) from member"), double.Parse(he[3]));
            Assert.Equal(Db.Number("select sum(累计消费) from member"), double.Parse(he[5]));
        }

        [Fact]
        public void TopUpsInRange()
        {
            // The totals line leaves the date column empty.
            Assert.Equal(new[] { "A0001,赵敏,500,11-20", "A0003,孙悦,1000,11-25", "合计,,1500," }, Report("glassButton2"));
        }

        [Fact]
        public void ProductConsumptionPerGoods()
        {
            // 30 + 180 + 150 = 360, the same total as per member.
            Assert.Equal(new[] { "洗剪吹,1,30", "烫发,1,180", "染发,1,150", "合计,3,360" }, Report("glassButton1"));
        }

        [Fact]
        public void StockListsRedeemableGoods()
        {
            List<string> t = Report("glassButton6");
            // One row per goods in dhspin, plus the totals line.
            Assert.Equal(Db.Number("select count(*) from dhspin") + 1, t.Count);
            Assert.Equal(Db.Number("select sum(库存数量) from dhspin"), double.Parse(t.Last().Split(',')[2]));
        }

        [Fact]
        public void EmployeeWorkPerEmployee()
        {
            // 210 + 150 = 360 across employees.
            Assert.Equal(new[] { "张丽,2,210", "王强,1,150", "合计,3,360" }, Report("glassButton5"));
        }

        [Fact]
        public void OverallForRange()
        {
            // Only the first line, the overall figures, is checked.
            Assert.Equal("360,1500,20,0", Report("glassButton7")[0]);
        }

        [Fact]
        public void RedemptionsInRange()
        {
            Assert.Equal(new[] { "毛巾,A0001,赵敏,1,20,12-05", "合计,,,1,20," }, Report("glassButton8"));
        }

        [Fact]
        public void PrintGivesPdf()
        {
            // The act clicks glassButton2 on the open dialog, which must produce a PDF.
            Assert.NotNull(PrintingTests.Printed(() => Report("glassButton7", f => ((Button)f.Controls["glassButton2"]).PerformClick())));
        }
    }
}

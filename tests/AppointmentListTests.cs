using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class AppointmentListTests
    {
        [Fact]
        public void ListsAppointmentsOpenFirstAndFollowsTheEditor()
        {
            Form host = Ui.Show(new mrmf.YuYueTiXing.AppointmentList());
            DataGridView grid = GivenScreensTests.Find<DataGridView>(host, "dataGridView1");
            string[] states = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["接待状态"].Value.ToString()).ToArray();
            Assert.Equal(states.OrderBy(s => s != "未接待").ToArray(), states);
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["预约员工"].Value.ToString() == "张丽" && r.Cells["详细信息"].Value.ToString() == "赵敏 烫发");
            int count = grid.Rows.Count;

            Assert.Equal(new[] { "预约管理", "添加成功！" }, Ui.Run(() => GivenScreensTests.Click(host, "glassButton1"), f =>
            {
                GivenScreensTests.Find<TextBox>(f, "textBox1").Text = "列表里添加的预约";
                GivenScreensTests.Click(f, "glassButton2");
            }));
            Assert.Equal(count + 1, grid.Rows.Count);

            GivenScreensTests.Select(grid, "详细信息", "列表里添加的预约");
            Ui.Run(() => GivenScreensTests.Click(host, "glassButton2"), f =>
            {
                GivenScreensTests.Find<ComboBox>(f, "comboBox2").Text = "已接待";
                GivenScreensTests.Click(f, "glassButton2");
            });
            Assert.Equal("已接待", grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["详细信息"].Value.ToString() == "列表里添加的预约").Cells["接待状态"].Value);
            host.Close();
        }
    }
}

/*
 * Opens the appointment list in a host form and checks its order and contents, then adds an
 * appointment through the editor behind glassButton1 and edits it through the editor behind
 * glassButton2. After each step it checks both the grid and the 预约管理 table. The test relies on
 * rows already in the database, and on Ui.Run returning the texts it collects while the given
 * action and form callback run.
 */
using System;
using System.Data;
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
            // OrderBy is stable and false sorts before true, so the expected array is the same
            // states with every 未接待 moved to the front in its original relative order. Equality
            // means the grid already lists them first.
            Assert.Equal(states.OrderBy(s => s != "未接待").ToArray(), states);
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["预约员工"].Value.ToString() == "张丽" && r.Cells["详细信息"].Value.ToString() == "赵敏 烫发");
            int count = grid.Rows.Count;

            Assert.Equal(new[] { "预约管理", "添加成功！" }, Ui.Run(() => GivenScreensTests.Click(host, "glassButton1"), f =>
            {
                ComboBox staff = GivenScreensTests.Find<ComboBox>(f, "comboBox1");
                Assert.Contains(staff.Items.Cast<DataRowView>(), r => r["员工姓名"].ToString() == "王强");
                // Employee value 2 is what the database check below expects in 预约员工, and the edit
                // form later shows it as 王强.
                staff.SelectedValue = 2;
                GivenScreensTests.Find<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 12, 24);
                // Only the time of day counts here: the stored 预约时间 takes its date from
                // dateTimePicker1 and its time from dateTimePicker2, giving 2026-12-24 14:30:00.
                GivenScreensTests.Find<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2026, 1, 1, 14, 30, 0);
                GivenScreensTests.Find<TextBox>(f, "textBox1").Text = "列表里添加的预约";
                GivenScreensTests.Click(f, "glassButton2");
            }));
            Assert.Equal(count + 1, grid.Rows.Count);
            string id = Db.Value("select 编号 from 预约管理 where 详细信息='列表里添加的预约'");
            Assert.Equal("2026-12-24 14:30:00|2|未接待", Db.Value("select to_char(预约时间,'YYYY-MM-DD HH24:MI:SS') || '|' || 预约员工 || '|' || 接待状态 from 预约管理 where 编号=" + id));

            // The editor opened by glassButton2 works on the grid's selected row, so that row is
            // selected first.
            GivenScreensTests.Select(grid, "详细信息", "列表里添加的预约");
            string shown = null;
            Ui.Run(() => GivenScreensTests.Click(host, "glassButton2"), f =>
            {
                // Captured before any change, to prove the editor loaded the row's detail and
                // shows the employee by name rather than by value.
                shown = GivenScreensTests.Find<TextBox>(f, "textBox1").Text + "|" + GivenScreensTests.Find<ComboBox>(f, "comboBox1").Text;
                GivenScreensTests.Find<ComboBox>(f, "comboBox2").Text = "已接待";
                GivenScreensTests.Find<TextBox>(f, "textBox1").Text = "列表里添加的预约 改期";
                GivenScreensTests.Click(f, "glassButton2");
            });
            Assert.Equal("列表里添加的预约|王强", shown);
            // The grid must show the new state without a manual reload, and the renamed detail
            // identifies the row.
            Assert.Equal("已接待", grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["详细信息"].Value.ToString() == "列表里添加的预约 改期").Cells["接待状态"].Value);
            Assert.Equal("已接待|列表里添加的预约 改期", Db.Value("select 接待状态 || '|' || 详细信息 from 预约管理 where 编号=" + id));
            host.Close();
        }
    }
}

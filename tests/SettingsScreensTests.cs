/*
 * Drives the settings screens end to end against the database and the INI files: employees, card
 * levels, goods with their single-item discounts, points settings and print settings are each
 * added or changed, read back and, where allowed, removed, and the refusals for empty names and
 * records in use are checked. Helpers find controls by name anywhere under a root and select a
 * grid row by a column's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using mrmf;
using Xunit;

namespace Tests
{
    public class SettingsScreensTests
    {
        private static T Find<T>(Control c, string name) where T : Control
        {
            // Searches all descendants; the first match is taken, and if none matches, indexing
            // the empty result throws.
            return (T)c.Controls.Find(name, true)[0];
        }

        private static void Click(Control c, string name)
        {
            Find<Button>(c, name).PerformClick();
        }

        /// <summary>
        /// Selects only the first matching row and returns it, or null when none matches, which
        /// tests use to check that a row is gone.
        /// </summary>
        private static DataGridViewRow Select(Control c, string grid, string column, string value)
        {
            DataGridView g = Find<DataGridView>(c, grid);
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
                if (r.Cells[column].Value.ToString() == value) { r.Selected = true; return r; }
            return null;
        }

        [Fact]
        public void EmployeeIsAddedEditedAndDeletedThroughItsDialog()
        {
            EmployeeSettings es = new EmployeeSettings();
            Form host = Ui.Show(es);
            // The 序号 column is kept but hidden.
            Assert.False(Find<DataGridView>(es, "dataGridView1").Columns["序号"].Visible);
            // The add button opens the 员工信息 dialog, whose fields are filled and saved.
            Assert.Equal(new[] { "员工信息" }, Ui.Run(() => Click(es, "glassButton5"), f =>
            {
                Find<TextBox>(f, "textBox1").Text = "测试员工";
                Find<TextBox>(f, "textBox2").Text = "13900000009";
                Click(f, "glassButton1");
            }));
            Assert.Equal("13900000009", Db.Value("select 联系电话 from yuangong where 员工姓名='测试员工'"));
            Select(es, "dataGridView1", "员工姓名", "测试员工");
            string shown = null;
            // The edit dialog must open with the selected employee's name.
            Ui.Run(() => Click(es, "glassButton2"), f =>
            {
                shown = Find<TextBox>(f, "textBox1").Text;
                Find<TextBox>(f, "textBox1").Text = "测试员工二";
                Click(f, "glassButton1");
            });
            Assert.Equal("测试员工", shown);
            Select(es, "dataGridView1", "员工姓名", "张丽");
            // 张丽 has work records, so deleting is refused.
            Assert.Equal(new[] { "该员工有过工作记录不能删除！" }, Ui.Run(() => Click(es, "glassButton1")));
            Assert.NotNull(Select(es, "dataGridView1", "员工姓名", "测试员工二"));
            // Answering Yes to the confirmation deletes the renamed employee.
            Assert.Equal(new[] { "确定要删除用户吗？", "成功删除用户！" }, Ui.Run(() => Click(es, "glassButton1"), DialogResult.Yes));
            Assert.Equal("0", Db.Value("select count(*) from yuangong where 员工姓名 like '测试员工%'"));
            // Still hidden after the delete.
            Assert.False(Find<DataGridView>(es, "dataGridView1").Columns["序号"].Visible);
            host.Close();
            // For the account guest, the add, edit and delete buttons are all hidden.
            using (new Settings().Set("XTXX", "zh", "guest"))
            {
                host = Ui.Show(new EmployeeSettings());
                Assert.False(Find<Button>(host, "glassButton5").Visible || Find<Button>(host, "glassButton2").Visible || Find<Button>(host, "glassButton1").Visible);
                host.Close();
            }
        }

        [Fact]
        public void CardLevelIsAddedAndDeleted()
        {
            mrmf.MemBerSet.mbset mb = new mrmf.MemBerSet.mbset();
            Form host = Ui.Show(mb);
            Find<TextBox>(mb, "textBox1").Text = "测试卡";
            Click(mb, "glassButton1");
            Assert.Equal("1", Db.Value("select count(*) from hyka where 会员卡级别='测试卡'"));
            Select(mb, "dataGridView1", "会员卡级别", "测试卡");
            Click(mb, "glassButton2");
            Assert.Equal("0", Db.Value("select count(*) from hyka where 会员卡级别='测试卡'"));
            // The grid no longer lists the deleted level.
            Assert.Null(Select(mb, "dataGridView1", "会员卡级别", "测试卡"));
            host.Close();
        }

        [Fact]
        public void GoodsAreAddedEditedDiscountedAndDeleted()
        {
            ProductSettings.SPSET sp = new ProductSettings.SPSET();
            Form host = Ui.Show(sp);
            Find<TextBox>(sp, "textBox1").Text = "测试商品";
            Find<TextBox>(sp, "numberTextBox1").Text = "66";
            Click(sp, "glassButton1");
            Select(sp, "dataGridView1", "商品名称", "测试商品");
            Find<TextBox>(sp, "numberTextBox1").Text = "80";
            Click(sp, "glassButton2");
            // Found only if the edit saved the price 80.
            string xh = Db.Value("select 序号 from shangpin where 商品名称='测试商品' and 单价=80");
            ComboBox kind = Find<ComboBox>(sp, "comboBox1");
            // Kind 2 becomes the discount's ClassID, checked after the dialog.
            kind.SelectedValue = 2;
            Select(sp, "dataGridView1", "商品名称", "测试商品");
            string opened = null, price = null, discount = null;
            List<string> shown = Ui.Run(() => Click(sp, "glassButton4"), f =>
            {
                mrmf.SPSZMK.DxZKouSet dx = (mrmf.SPSZMK.DxZKouSet)f;
                // Records what the dialog was opened with, compared below with the goods row and
                // the chosen kind.
                opened = string.Join(",", dx.Spid, dx.unitPrice, dx.ClassID, dx.KaJIbie);
                Find<CheckBox>(f, "checkBox1").Checked = true;
                TextBox zk = Find<TextBox>(f, "numberTextBox1"), sj = Find<TextBox>(f, "numberTextBox2");
                // A discount of 2 is refused; 0.5 then sets the price to 80 × 0.5 = 40.
                zk.Text = "2";
                zk.Text = "0.5";
                price = sj.Text;
                // 100 is above the price of 80, so this save is refused.
                sj.Text = "100";
                Click(f, "glassButton2");
                // With the price box focused, 60 drives the discount instead: 60 / 80 = 0.75.
                sj.Focus();
                sj.Text = "60";
                discount = zk.Text;
                Click(f, "glassButton2");
            });
            Assert.Equal(xh + ",80,2," + kind.Text, opened);
            // The dialog title, then one refusal for the discount of 2 and one for the price of
            // 100.
            Assert.Equal(new[] { "单项折扣", "单项折扣不能大于【1】！", "单项售价不能大于【预售单价】！" }, shown);
            Assert.Equal("40|0.75", price + "|" + discount);
            Assert.Equal(60.0, Convert.ToDouble(Select(sp, "dataGridView1", "商品名称", "测试商品").Cells["单项售价"].Value));
            Ui.Run(() => Click(sp, "glassButton4"), f =>
            {
                // Reopening shows the saved discount: checked, with price 60.
                opened = Find<CheckBox>(f, "checkBox1").Checked + "|" + Find<TextBox>(f, "numberTextBox2").Text;
                Click(f, "glassButton2");
            });
            Assert.Equal("True|60", opened);
            // Exactly one row for kind 2, holding 0.75 and 60; || joins the values into one
            // string.
            Assert.Equal("1|0.75|60", Db.Value("select count(*) || '|' || max(zhekou) || '|' || max(zhehoudanjia) from 单项折扣 where classid=2 and spid=" + xh));
            Select(sp, "dataGridView1", "商品名称", "测试商品");
            Click(sp, "glassButton3");
            Assert.Equal("0", Db.Value("select count(*) from shangpin where 序号=" + xh));
            // Clears the discount rows for the goods so none are left behind.
            Db.Run("delete from 单项折扣 where spid=" + xh);
            host.Close();
        }

        [Fact]
        public void PointsSettingsAreSavedAndReadBack()
        {
            // The settings begin from known values for the whole test.
            using (new Settings().Set("JenFenXinxi", "putongJifen", "true", "chuzhiguice", "卡内余额", "leijijine", "0",
                "jieshaoyibool", "true", "jieshaoyi", "10", "jieshaoerbool", "true", "jieshaoer", "5"))
            {
                PointsSettingsPanel p = new PointsSettingsPanel();
                Form host = Ui.Show(p);
                Assert.Equal("卡内余额", Find<ComboBox>(p, "comboBox1").Text);
                Find<ComboBox>(p, "comboBox1").SelectedItem = "现金";
                Find<TextBox>(p, "numberTextBox1").Text = "300";
                // checkBox3 is the jieshaoerbool switch, read back as false below.
                Find<CheckBox>(p, "checkBox3").Checked = false;
                Assert.Equal(new[] { "保存成功！" }, Ui.Run(() => Click(p, "glassButton1")));
                // glassButton2 opens the 消费积分 window.
                Assert.Equal(new[] { "消费积分" }, Ui.Run(() => Click(p, "glassButton2")));
                host.Close();
                // The payment kind 现金, saved from comboBox1, now earns points.
                Assert.True(new PointCalculator().GetJiFenBool("现金"));
                Assert.Equal("false", new INIClass().IniReadValue("JenFenXinxi", "jieshaoerbool"));
                p = new PointsSettingsPanel();
                host = Ui.Show(p);
                // A fresh panel reads the saved values back from the INI file.
                Assert.Equal("300", Find<TextBox>(p, "numberTextBox1").Text);
                Assert.True(Find<CheckBox>(p, "checkBox2").Checked);
                Assert.False(Find<CheckBox>(p, "checkBox3").Checked);
                host.Close();
            }
        }

        [Fact]
        public void PrintSettingsAreSavedAndReadBack()
        {
            // Print settings start from known values, printer PDF included.
            using (new Settings("SetPrint.ini").Set("SET", "ShiF", "true", "PrintJ", "PDF", "jifen", "1", "Biaotiy", "会员凭证",
                "Biaotie", "欢迎光临", "Zhujiaoy", "谢谢惠顾", "Zhujiaoe", "欢迎再次光临"))
            {
                OtherSettingsPanel p = new OtherSettingsPanel();
                Form host = Ui.Show(p);
                // The printer list includes PDF, the printer set in the INI file.
                Assert.Contains("PDF", Find<ComboBox>(p, "comboBox1").Items.Cast<object>());
                Find<CheckBox>(p, "checkBox1").Checked = false;
                Find<TextBox>(p, "numberTextBox1").Text = "2";
                Find<TextBox>(p, "textBox3").Text = "下次再来";
                Assert.Equal(new[] { "保存成功！" }, Ui.Run(() => Click(p, "glassButton1")));
                host.Close();
                p = new OtherSettingsPanel();
                host = Ui.Show(p);
                Assert.False(Find<CheckBox>(p, "checkBox1").Checked);
                Assert.Equal("PDF", Find<ComboBox>(p, "comboBox1").Text);
                Assert.Equal("2", Find<TextBox>(p, "numberTextBox1").Text);
                Assert.Equal("下次再来", Find<TextBox>(p, "textBox3").Text);
                // textBox2 was not changed, so it keeps 欢迎光临.
                Assert.Equal("欢迎光临", Find<TextBox>(p, "textBox2").Text);
                host.Close();
            }
        }

        [Fact]
        public void EmptyNamesAndKindsInUseAreRefused()
        {
            tianjia tj = new tianjia { addvsupdate = true };
            // The save handler is called through reflection without showing the dialog, with a
            // null sender.
            MethodInfo save = typeof(tianjia).GetMethod("glassButton1_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(new[] { "员工姓名不能为空！" }, Ui.Run(() => save.Invoke(tj, new object[] { null, EventArgs.Empty })));
            // ty stays false when the save is refused.
            Assert.False(tj.ty);

            mrmf.MemBerSet.mbset mb = new mrmf.MemBerSet.mbset();
            Form host = Ui.Show(mb);
            string levels = Db.Value("select count(*) from hyka");
            // An empty level name is refused and no row is added.
            Assert.Equal(new[] { "名称不能为空！" }, Ui.Run(() => Click(mb, "glassButton1")));
            Assert.Equal(levels, Db.Value("select count(*) from hyka"));
            string used = Db.Value("select 优惠方式 from member where 序号='1'");
            // Selects the row in dataGridView2 that member 1 uses as 优惠方式, so deleting it must be
            // refused and the row kept.
            Select(mb, "dataGridView2", "序号", used);
            Assert.Equal(new[] { "已有会员使用，不能删除！" }, Ui.Run(() => Click(mb, "glassButton4")));
            Assert.Equal("1", Db.Value("select count(*) from yhzl where 序号=" + used));
            host.Close();
        }
    }
}

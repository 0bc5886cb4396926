using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>The screens of the first commit, each through its controls as a user works it.</summary>
    public class GivenScreensTests
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        internal static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            Application.DoEvents();
        }

        public static DataGridViewRow Select(DataGridView grid, string column, string value)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            grid.ClearSelection();
            row.Selected = true;
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            return row;
        }

        [Fact]
        public void SettingsHostHidesButtonsByTheOperatorsRights()
        {
            using (new Settings().Set("XTXX", "zh", "guest"))
            {
                Form host = Ui.Show(new SettingsHost());
                SplitContainer split = Find<SplitContainer>(host, "splitContainer1");
                Assert.False(split.Panel1.Controls["glassButton1"].Visible || split.Panel1.Controls["glassButton5"].Visible);
                Assert.True(split.Panel1.Controls["glassButton2"].Visible);
                Assert.IsType<mrmf.EmployeeSettings>(split.Panel2.Controls[0]);
                host.Close();
            }
            Form admin = Ui.Show(new SettingsHost());
            SplitContainer all = Find<SplitContainer>(admin, "splitContainer1");
            Assert.True(all.Panel1.Controls["glassButton1"].Visible && all.Panel1.Controls["glassButton5"].Visible);
            admin.Close();
        }

        [Fact]
        public void EmployeeIsDeletedAfterYesUnlessHeHasWorked()
        {
            Db.Run("insert into yuangong (员工姓名) values ('临时工')");
            Form host = Ui.Show(new mrmf.EmployeeSettings());
            DataGridView grid = Find<DataGridView>(host, "dataGridView1");
            Assert.False(grid.Columns["序号"].Visible);
            Select(grid, "员工姓名", "张丽");
            Assert.Equal(new[] { "该员工有过工作记录不能删除！" }, Ui.Run(() => Click(host, "glassButton1")));
            Select(grid, "员工姓名", "临时工");
            Assert.Equal(new[] { "确定要删除用户吗？", "成功删除用户！" }, Ui.Run(() => Click(host, "glassButton1"), DialogResult.Yes));
            Assert.Equal("0", Db.Value("select count(*) from yuangong where 员工姓名='临时工'"));
            Assert.False(grid.Columns["序号"].Visible);
            host.Close();
            using (new Settings().Set("XTXX", "zh", "guest"))
            {
                host = Ui.Show(new mrmf.EmployeeSettings());
                Assert.False(Find<Button>(host, "glassButton5").Visible || Find<Button>(host, "glassButton2").Visible || Find<Button>(host, "glassButton1").Visible);
                host.Close();
            }
        }

        [Fact]
        public void PointRulesAreAddedAndDeleted()
        {
            Membership.PointSettings.addScouse add = new Membership.PointSettings.addScouse();
            add.Show();
            Find<TextBox>(add, "textBox3").Text = "0";
            Assert.Equal(new[] { "消费积分设置,应大于 0 ，请重新输入！" }, Ui.Run(() => Click(add, "glassButton1")));
            Find<TextBox>(add, "textBox3").Text = "7";
            Find<CheckBox>(add, "checkBox1").Checked = true;
            Assert.Equal(new[] { "默认积分不能多于一个" }, Ui.Run(() => Click(add, "glassButton1")));
            Find<CheckBox>(add, "checkBox1").Checked = false;
            Click(add, "glassButton1");
            Assert.True(add.ShuaXin);

            Membership.PointSettings.PointSettingsForm form = new Membership.PointSettings.PointSettingsForm();
            form.Show();
            Application.DoEvents();
            DataGridView grid = Find<DataGridView>(form, "dataGridView1");
            Select(grid, "Column2", "7");
            Click(form, "glassButton2");
            Assert.Equal("0", Db.Value("select count(*) from 积分设置表 where 消费多少元积一分=7"));
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["Column2"].Value.ToString() == "7");
            form.Close();
        }

        private static mrmf.SPSZMK.DxZKouSet Discount(string spid, string classId, string price)
        {
            mrmf.SPSZMK.DxZKouSet f = new mrmf.SPSZMK.DxZKouSet { Spid = spid, ClassID = classId, unitPrice = price, KaJIbie = "八折" };
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void SingleItemDiscountFillsThePriceAndReplacesTheStoredRow()
        {
            mrmf.SPSZMK.DxZKouSet f = Discount("2", "2", "200");
            Assert.True(Find<CheckBox>(f, "checkBox1").Checked);
            Assert.Equal("180", Find<TextBox>(f, "numberTextBox2").Text);
            f.Close();

            Db.Run("delete from 单项折扣 where spid=3 and classid=3");
            f = Discount("3", "3", "150");
            Assert.False(Find<CheckBox>(f, "checkBox1").Checked);
            Find<CheckBox>(f, "checkBox1").Checked = true;
            Assert.Equal(new[] { "单项折扣不能大于【1】！" }, Ui.Run(() => Find<TextBox>(f, "numberTextBox1").Text = "2"));
            Find<TextBox>(f, "numberTextBox1").Text = "0.5";
            Assert.Equal("75", Find<TextBox>(f, "numberTextBox2").Text);
            Find<TextBox>(f, "numberTextBox2").Text = "160";
            Assert.Equal(new[] { "单项售价不能大于【预售单价】！" }, Ui.Run(() => Click(f, "glassButton2")));
            Find<TextBox>(f, "numberTextBox2").Text = "70";
            Click(f, "glassButton2");
            Assert.True(f.caobiaoshi);
            Click(Discount("3", "3", "150"), "glassButton2");
            Assert.Equal("1|70", Db.Value("select count(*) || '|' || max(zhehoudanjia) from 单项折扣 where spid=3 and classid=3"));
        }

        [Fact]
        public void AppointmentIsAddedThenEditedWithItsStatus()
        {
            mrmf.YuYueTiXing.AppointmentEditor add = new mrmf.YuYueTiXing.AppointmentEditor();
            add.Show();
            Application.DoEvents();
            ComboBox staff = Find<ComboBox>(add, "comboBox1");
            Assert.Contains(staff.Items.Cast<DataRowView>(), r => r["员工姓名"].ToString() == "王强");
            staff.SelectedValue = 2;
            Find<DateTimePicker>(add, "dateTimePicker1").Value = new DateTime(2026, 12, 24);
            Find<DateTimePicker>(add, "dateTimePicker2").Value = new DateTime(2026, 1, 1, 14, 30, 0);
            Find<TextBox>(add, "textBox1").Text = "圣诞烫发预约";
            Assert.Equal(new[] { "添加成功！" }, Ui.Run(() => Click(add, "glassButton2")));
            Assert.True(add.biaoshi);
            string id = Db.Value("select 编号 from 预约管理 where 详细信息='圣诞烫发预约'");
            Assert.Equal("2026-12-24 14:30:00|2|未接待", Db.Value("select to_char(预约时间,'YYYY-MM-DD HH24:MI:SS') || '|' || 预约员工 || '|' || 接待状态 from 预约管理 where 编号=" + id));

            mrmf.YuYueTiXing.AppointmentEditor edit = new mrmf.YuYueTiXing.AppointmentEditor { addvsup = true, weiyizi = id };
            edit.Show();
            Application.DoEvents();
            Assert.Equal("圣诞烫发预约", Find<TextBox>(edit, "textBox1").Text);
            Assert.Equal("王强", Find<ComboBox>(edit, "comboBox1").Text);
            Find<ComboBox>(edit, "comboBox2").Text = "已接待";
            Find<TextBox>(edit, "textBox1").Text = "圣诞烫发预约 改期";
            Assert.Equal(new[] { "修改成功！" }, Ui.Run(() => Click(edit, "glassButton2")));
            Assert.Equal("已接待|圣诞烫发预约 改期", Db.Value("select 接待状态 || '|' || 详细信息 from 预约管理 where 编号=" + id));
        }

        [Fact]
        public void MemberSearchFindsByCardNameAndDiscountKind()
        {
            Form host = Ui.Show(new App.MemberRenewal.MemberSearchControl());
            DataGridView grid = Find<LxGrdView.LxGridView>(host, "lxGirdView1").xg;
            int all = grid.Rows.Count;
            Assert.Equal(Db.Value("select count(*) from member m join hyka h on m.会员卡等级=h.编号 join yhzl y on m.优惠方式=y.序号"), all.ToString());
            Assert.Equal("全部优惠", Find<ComboBox>(host, "comboBox1").Text);
            Assert.Equal("普通卡|无折扣", grid.Rows[0].Cells["会员卡级别"].Value + "|" + grid.Rows[0].Cells["优惠方式"].Value);
            Find<TextBox>(host, "textBox1").Text = "钱进";
            Click(host, "glassButton1");
            Assert.Equal("A0002", grid.Rows.Cast<DataGridViewRow>().Single().Cells["会员卡号"].Value);
            Find<TextBox>(host, "textBox1").Text = "A000";
            Find<ComboBox>(host, "comboBox1").Text = "八折";
            Click(host, "glassButton1");
            Assert.Equal("A0003", grid.Rows.Cast<DataGridViewRow>().Single().Cells["会员卡号"].Value);
            Click(host, "glassButton2");
            Assert.Equal(all, grid.Rows.Count);
            string printed = PrintingTests.Printed(() => Click(host, "glassButton3"));
            Assert.Contains("会员查询001", printed);
            Assert.Contains("合计", printed);
            host.Close();
        }

        [Fact]
        public void RedemptionChecksQuantityAndPointsThenSaves()
        {
            Db.Run("insert into member (会员卡号, 姓名, 会员积分) values ('DH01', '兑换测试', 100)");
            string xh = Db.Value("select 序号 from member where 会员卡号='DH01'");
            double stock = Db.Number("select 库存数量 from dhspin where 序号=3");
            App.MemberRenewal.DHSPinForm f = new App.MemberRenewal.DHSPinForm { huiYuan = xh };
            f.Show();
            Application.DoEvents();
            DataGridView goods = Find<DataGridView>(f, "dataGridViewX1"), chosen = Find<DataGridView>(f, "dataGridViewX2");
            Find<TextBox>(f, "textBox1").Text = "毛巾";
            Assert.Equal("毛巾", goods.Rows.Cast<DataGridViewRow>().Single().Cells["商品名称"].Value);
            Select(goods, "商品名称", "毛巾");
            Find<TextBox>(f, "textBox2").Text = "1.5";
            Assert.Equal(new[] { "兑换数量必须为正整数！" }, Ui.Run(() => Click(f, "glassButton1")));
            Find<TextBox>(f, "textBox2").Text = "6";
            Assert.Equal(new[] { "积分不足不能兑换当前商品！" }, Ui.Run(() => Click(f, "glassButton1")));
            Find<TextBox>(f, "textBox2").Text = "2";
            Click(f, "glassButton1");
            Click(f, "glassButton1");
            Assert.Equal(2, chosen.Rows.Count);
            chosen.Rows[1].Selected = true;
            Click(f, "glassButton2");
            Assert.Equal(1, chosen.Rows.Count);
            Assert.Equal(new[] { "是否确定兑换以上商品？", "兑换成功！" }, Ui.Run(() => Click(f, "glassButton3"), DialogResult.Yes));
            Assert.True(f.TianJIaShangPin);
            Assert.Equal(60, Db.Number("select 会员积分 from member where 序号='" + xh + "'"));
            Assert.Equal(stock - 2, Db.Number("select 库存数量 from dhspin where 序号=3"));
            Assert.Equal("2|40|60", Db.Value("select 兑换数量 || '|' || 兑换分数 || '|' || 剩余积分 from 兑换商品记录 where 会员='" + xh + "'"));
        }
    }
}

/*
 * Exercises the member screens against the database: adding a member with an introducer, which
 * rewards the introducer and prints a receipt, editing, the introducer tree, top-up and deletion
 * rules, and the checks of the add dialog. Helpers find controls by name, select grid rows by card
 * number, and insert members with unique card numbers straight into the member table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mrmf.HuYuanGli;
using Xunit;

namespace Tests
{
    public class MemberManagementTests
    {
        private static T C<T>(Control root, string name) where T : Control
        {
            // Searches all descendants and takes the first match; if nothing matches, indexing the
            // empty result throws.
            return (T)root.Controls.Find(name, true)[0];
        }

        private static void Pick(DataGridView g, string kh)
        {
            // Clears the selection first, then selects every row whose card number matches.
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
                if (r.Cells["会员卡号"].Value.ToString() == kh) r.Selected = true;
        }

        private static string NewMember(string js)
        {
            // T plus eight hex digits of a new GUID, so runs do not collide with rows from earlier
            // runs.
            string kh = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Db.Run("insert into member(会员卡号,姓名,介绍人) values('" + kh + "','测试','" + js + "')");
            return kh;
        }

        private static string Of(string kh, string column)
        {
            return Db.Value("select " + column + " from member where 会员卡号='" + kh + "'");
        }

        // Clicks 保存 inside its own Ui.Run, so a message it shows is answered and returned.
        private static List<string> Save(Form f)
        {
            return Ui.Run(() => C<Button>(f, "glassButton2").PerformClick());
        }

        [Fact]
        public void MemberListAddsWithIntroducerAndEdits()
        {
            string kh = "T" + DateTime.Now.Ticks % 100000000; // digits only: the PDF font joins "ff" or "fi" into one glyph
            // Member 1's points before the add, which gives the new member introducer 1 and should
            // earn member 1 the 5 set as jieshaoer.
            double points = Db.Number("select 会员积分 from member where 序号='1'");
            Form host = Ui.Show(new MemberManagementForm());
            Control h = C<hyset>(host, "hyset");
            DataGridView g = C<DataGridView>(h, "dataGridView1");
            Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => r.Cells["会员卡号"].Value.ToString() == "A0001");
            List<string> saved = null;
            string receipt;
            using (new Settings().Set("JenFenXinxi", "jieshaoerbool", "true", "jieshaoer", "5"))
            using (new Settings("SetPrint.ini").Set("SET", "ShiF", "true"))
            {
                // Printed wraps the whole add: the click opens the dialog f, which the inner
                // lambda fills and saves, and the text of the receipt's PDF is returned.
                receipt = PrintingTests.Printed(() => Ui.Run(() => C<Button>(h, "glassButton5").PerformClick(), f =>
                {
                    C<TextBox>(f, "textBox1").Text = kh;
                    C<TextBox>(f, "textBox2").Text = "新会员";
                    // Introducer 1, the 序号 read back as 介绍人 below.
                    C<ComboBox>(f, "comboBox4").SelectedValue = "1";
                    C<TextBox>(f, "numberTextBox1").Text = "100";
                    saved = Save(f);
                }));
            }
            // An empty list means saving showed no message.
            Assert.Empty(saved);
            Assert.False(g.Columns["序号"].Visible);
            Assert.Equal("1", Of(kh, "介绍人"));
            Assert.Equal("100", Of(kh, "卡内余额"));
            Assert.Equal(points + 5, Db.Number("select 会员积分 from member where 序号='1'"));
            Assert.Contains("会员入会单", receipt);
            Assert.Contains(kh, receipt);
            Assert.Contains("会员凭证", receipt);
            Pick(g, kh);
            // The edit dialog must keep the introducer the member already has.
            Ui.Run(() => C<Button>(h, "glassButton2").PerformClick(), f =>
            {
                C<TextBox>(f, "textBox2").Text = "改名";
                saved = Save(f);
            });
            Assert.Empty(saved);
            Assert.Equal("改名", Of(kh, "姓名"));
            Assert.Equal("1", Of(kh, "介绍人"));
            host.Close();
        }

        [Fact]
        public void TreeShowsMembersUnderTheirIntroducer()
        {
            string top = NewMember("");
            // The second member's 介绍人 is the first's 序号, so it should appear as the first member's
            // only child.
            string under = NewMember(Of(top, "序号"));
            MemberManagementForm m = new MemberManagementForm();
            Form host = Ui.Show(m);
            ((Button)((SplitContainer)m.Controls["splitContainer1"]).Panel1.Controls["glassButton2"]).PerformClick();
            Application.DoEvents();
            TreeView t = C<TreeView>(m, "treeView1");
            // Top-level nodes start with the card number and a space; seed member A0001 has A0002
            // under it.
            TreeNode a = t.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("A0001 "));
            Assert.Contains(a.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("A0002 钱进 积分："));
            TreeNode p = t.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith(top + " "));
            // A new member shows its name and 0 points.
            Assert.Equal(new[] { under + " 测试 积分：0" }, p.Nodes.Cast<TreeNode>().Select(n => n.Text));
            host.Close();
        }

        [Fact]
        public void TopUpDeleteAndDialogRules()
        {
            string kh = NewMember(""), kh2 = NewMember("");
            Form host = Ui.Show(new hyset());
            DataGridView g = C<DataGridView>(host, "dataGridView1");
            // Clicks button b, answers any question boxes in order with the results in a, and
            // returns the texts shown.
            Func<string, DialogResult[], string[]> click = (b, a) => Ui.Run(() => C<Button>(host, b).PerformClick(), a).ToArray();
            Pick(g, kh);
            // No amount has been entered yet, so the top-up is refused.
            Assert.Equal(new[] { "请选择会员并输入大于0的充值金额！" }, click("glassButton3", new DialogResult[0]));
            C<TextBox>(host, "numberTextBox1").Text = "50";
            Assert.Equal(new[] { "充值成功！" }, click("glassButton3", new DialogResult[0]));
            Assert.Equal("50", Of(kh, "卡内余额"));
            Assert.Equal("50", Db.Value("select sum(金额) from chongzhi where 会员='" + Of(kh, "序号") + "'"));
            Pick(g, kh);
            // kh now has a top-up record, so it cannot be deleted.
            Assert.Equal(new[] { "该会员有过消费、兑换或充值记录不能删除！" }, click("glassButton1", new DialogResult[0]));
            Pick(g, kh2);
            Assert.Equal(new[] { "确定要删除会员吗？" }, click("glassButton1", new[] { DialogResult.No }));
            // Answering No leaves the member in place.
            Assert.Equal("1", Db.Value("select count(*) from member where 会员卡号='" + kh2 + "'"));
            Assert.Equal(new[] { "确定要删除会员吗？", "成功删除会员！" }, click("glassButton1", new[] { DialogResult.Yes }));
            Assert.Equal("0", Db.Value("select count(*) from member where 会员卡号='" + kh2 + "'"));
            host.Close();
            hyxx d = new hyxx();
            d.addvsupdate = true;
            d.Show();
            C<TextBox>(d, "textBox1").Text = kh;
            // A card number without a name is refused.
            Assert.Equal(new[] { "会员卡号和姓名不能为空！" }, Save(d));
            C<TextBox>(d, "textBox1").Text = "A0001";
            C<TextBox>(d, "textBox2").Text = "重号";
            // A0001 already exists, so the save is refused and ty stays false.
            Assert.Equal(new[] { "该会员卡号已存在！" }, Save(d));
            Assert.False(d.ty);
            d.Close();
        }
    }
}

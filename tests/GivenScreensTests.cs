/*
 * Works the app's screens through their named controls as a user would: settings host rights,
 * point rules, and the member search with its printout. The helpers are shared with other tests.
 * Click pumps messages after each button, so effects such as new rows or opened forms are in place
 * before the next check. The print test reads word positions from the printed page to check column
 * headers and the first data cell.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>The screens of the first commit, each through its controls as a user works it.</summary>
    public class GivenScreensTests
    {
        /// <summary>
        /// Searches the whole subtree and casts the first match; a missing name throws.
        /// </summary>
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
            // A DataGridView refuses an invisible cell as current, so the first visible cell of
            // the row is used.
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            return row;
        }

        [Fact]
        public void SettingsHostHidesButtonsByTheOperatorsRights()
        {
            // As operator guest, buttons 1 and 5 are hidden and no page is loaded into Panel2.
            // Outside the block, both buttons show and EmployeeSettings is loaded.
            using (new Settings().Set("XTXX", "zh", "guest"))
            {
                Form host = Ui.Show(new SettingsHost());
                SplitContainer split = Find<SplitContainer>(host, "splitContainer1");
                Assert.False(split.Panel1.Controls["glassButton1"].Visible || split.Panel1.Controls["glassButton5"].Visible);
                Assert.True(split.Panel1.Controls["glassButton2"].Visible);
                Assert.Empty(split.Panel2.Controls);
                host.Close();
            }
            Form admin = Ui.Show(new SettingsHost());
            SplitContainer all = Find<SplitContainer>(admin, "splitContainer1");
            Assert.True(all.Panel1.Controls["glassButton1"].Visible && all.Panel1.Controls["glassButton5"].Visible);
            Assert.IsType<mrmf.EmployeeSettings>(all.Panel2.Controls[0]);
            admin.Close();
        }

        [Fact]
        public void PointRulesAreAddedAndDeleted()
        {
            Membership.PointSettings.AddPointSettingForm add = new Membership.PointSettings.AddPointSettingForm();
            add.Show();
            Find<TextBox>(add, "textBox3").Text = "0";
            // A rate of 0 is refused first. Then a second default rule is refused, which needs a
            // default rule to exist already.
            Assert.Equal(new[] { "消费积分设置,应大于 0 ，请重新输入！" }, Ui.Run(() => Click(add, "glassButton1")));
            Find<TextBox>(add, "textBox3").Text = "7";
            Find<CheckBox>(add, "checkBox1").Checked = true;
            Assert.Equal(new[] { "默认积分不能多于一个" }, Ui.Run(() => Click(add, "glassButton1")));
            Find<CheckBox>(add, "checkBox1").Checked = false;
            Click(add, "glassButton1");
            // ShuaXin is set once the rule is saved.
            Assert.True(add.ShuaXin);

            Membership.PointSettings.PointSettingsForm form = new Membership.PointSettings.PointSettingsForm();
            form.Show();
            Application.DoEvents();
            DataGridView grid = Find<DataGridView>(form, "dataGridView1");
            // The rule with rate 7 is deleted from the list form, and must be gone from both the
            // table and the grid.
            Select(grid, "Column2", "7");
            Click(form, "glassButton2");
            Assert.Equal("0", Db.Value("select count(*) from 积分设置表 where 消费多少元积一分=7"));
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["Column2"].Value.ToString() == "7");
            form.Close();
        }

        [Fact]
        public void MemberSearchFindsByCardNameAndDiscountKind()
        {
            Form host = Ui.Show(new App.MemberRenewal.MemberSearchControl());
            DataGridView grid = Find<LxGrdView.LxGridView>(host, "lxGridView1").xg;
            int all = grid.Rows.Count;
            // The unfiltered grid shows one row per member that has a valid card level and
            // discount kind.
            Assert.Equal(Db.Value("select count(*) from member m join hyka h on m.会员卡等级=h.编号 join yhzl y on m.优惠方式=y.序号"), all.ToString());
            Assert.Equal("全部优惠", Find<ComboBox>(host, "comboBox1").Text);
            Assert.Equal("普通卡|无折扣", grid.Rows[0].Cells["会员卡级别"].Value + "|" + grid.Rows[0].Cells["优惠方式"].Value);
            Find<TextBox>(host, "textBox1").Text = "钱进";
            Click(host, "glassButton1");
            Assert.Equal("A0002", grid.Rows.Cast<DataGridViewRow>().Single().Cells["会员卡号"].Value);
            Find<TextBox>(host, "textBox1").Text = "A000";
            // Card prefix A000 together with discount 八折 narrows the list to A0003.
            Find<ComboBox>(host, "comboBox1").Text = "八折";
            Click(host, "glassButton1");
            Assert.Equal("A0003", grid.Rows.Cast<DataGridViewRow>().Single().Cells["会员卡号"].Value);
            Click(host, "glassButton2");
            Assert.Equal(all, grid.Rows.Count);
            // Printed with every column: each header whole on the page, the first member's card below the header row.
            var words = Regex.Matches(PrintingTests.Printed(() => Click(host, "glassButton3"), 100, "-bbox"), "<word xMin=\"([^\"]+)\" yMin=\"([^\"]+)\" xMax=\"[^\"]+\" yMax=\"([^\"]+)\">([^<]*)</word>")
                .Cast<Match>().Select(m => (X: double.Parse(m.Groups[1].Value), Y: double.Parse(m.Groups[2].Value), Bottom: double.Parse(m.Groups[3].Value), Text: m.Groups[4].Value)).ToList();
            var title = words.Single(w => w.Text == "会员查询001");
            Assert.Contains(words, w => w.Text == "合计");
            // The header row's top is the highest word below the title. The words within 1 unit of
            // that top, sorted by X, give one start per visible column.
            double top = words.Where(w => w.Y > title.Bottom).Min(w => w.Y), headerBottom = 0;
            var starts = words.Where(w => Math.Abs(w.Y - top) < 1).OrderBy(w => w.X).ToList();
            string[] headers = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
            Assert.Equal(16, headers.Length);
            Assert.Equal(headers.Length, starts.Count);
            var card = title;
            for (int i = 0; i < headers.Length; i++)
            {
                var column = words.Where(w => w.Y >= top && Math.Abs(w.X - starts[i].X) < 1).OrderBy(w => w.Y).ToList();
                string text = "";
                int n = 0;
                // A header may wrap into several words at the same X. Words are appended while
                // they extend a prefix of the header, and the loop stops once the header is whole.
                // For example, "会员" then "卡号" build 会员卡号 with n = 2, so column[2] is the first
                // data cell.
                for (; n < column.Count && text != headers[i] && headers[i].StartsWith(text + column[n].Text); n++)
                {
                    text += column[n].Text;
                    headerBottom = Math.Max(headerBottom, column[n].Bottom);
                }
                Assert.Equal(headers[i], text);
                if (i == 0) card = column[n];
            }
            // The card may itself wrap, so the first word only has to start the grid's card
            // number. It must lie at or below the bottom of every header.
            Assert.StartsWith(card.Text, grid.Rows[0].Cells["会员卡号"].Value.ToString());
            Assert.True(card.Y >= headerBottom, card.Y + " < " + headerBottom);
            host.Close();
        }
    }
}

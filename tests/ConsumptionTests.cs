/*
 * Drives the 会员消费 view inside the main window as a user would: find a member by card, add goods
 * lines, settle by balance, count or cash, and redeem points. The checks then read the member,
 * consumption, commission and redemption tables directly. Members are created fresh per test with
 * random cards, so balances and counts start known. Settle and Ui.Run return the message texts
 * shown, joined or listed in order.
 */
using System;
using System.Windows.Forms;
using mrmf;
using Xunit;

namespace Tests
{
    public class ConsumptionTests
    {
        /// <summary>
        /// Searches the whole subtree and takes the first match; a missing name throws on the [0]
        /// index.
        /// </summary>
        private static T C<T>(Control v, string name) where T : Control
        {
            return (T)v.Controls.Find(name, true)[0];
        }

        private static void Click(Control v, string name)
        {
            C<Button>(v, name).PerformClick();
        }

        /// <summary>会员消费 from the main window, with the card typed and 查询 clicked.</summary>
        private static Control Open(string kh)
        {
            // DoEvents lets the click on panel1's glassButton1 load ConsumptionView before it is
            // searched for.
            MainForm main = new MainForm();
            main.Show();
            Click(main.Controls["panel1"], "glassButton1");
            Application.DoEvents();
            Control v = main.Controls.Find("ConsumptionView", true)[0];
            C<TextBox>(v, "textBox1").Text = kh;
            Click(v, "glassButton1");
            return v;
        }

        /// <summary>A new member of discount kind yh, introduced by member 1; returns its card.</summary>
        private static string NewMember(int yh, int yue, int cs, int jf)
        {
            // A random eight-character suffix keeps cards distinct across runs. The values are
            // concatenated into the SQL, which is acceptable only because they are test-generated.
            string kh = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Db.Run("insert into member(会员卡号,姓名,会员卡等级,优惠方式,卡内余额,剩余次数,会员积分,介绍人) values('" + kh + "','测试',1," + yh + "," + yue + "," + cs + "," + jf + ",'1')");
            return kh;
        }

        private static double M(string column, string kh)
        {
            return Db.Number("select " + column + " from member where 会员卡号='" + kh + "'");
        }

        private static void Add(Control v, int sp, int sl)
        {
            C<ComboBox>(v, "comboBox1").SelectedValue = sp;
            C<NumericUpDown>(v, "numericUpDown1").Value = sl;
            Click(v, "glassButton2");
        }

        private static string Settle(Control v, string fk)
        {
            // The payment kind is chosen by its item text, so it must match an entry of comboBox3
            // exactly.
            C<ComboBox>(v, "comboBox3").SelectedItem = fk;
            return string.Join("|", Ui.Run(() => Click(v, "glassButton4")));
        }

        private static Settings Points()
        {
            // Set returns the Settings so it can be the resource of a using block. Its values
            // (points on, top-ups counted by 卡内余额, introducer bonus of 10) apply only inside that
            // block.
            return new Settings().Set("JenFenXinxi", "putongJifen", "true", "chuzhiguice", "卡内余额", "leijijine", "0", "jieshaoyibool", "true", "jieshaoyi", "10");
        }

        [Fact]
        public void FindsAMemberByCardOrSaysTheCardIsUnknown()
        {
            Control v = Open("A0001");
            Assert.Equal("姓名：赵敏", C<Label>(v, "label2").Text);
            Assert.Equal("会员卡级别：普通卡", C<Label>(v, "label3").Text);
            Assert.Equal("会员卡名称：无折扣", C<Label>(v, "label4").Text);
            Assert.Equal("卡内余额：" + M("卡内余额", "A0001"), C<Label>(v, "label5").Text);
            C<TextBox>(v, "textBox1").Text = "X0000";
            Assert.Equal(new[] { "该会员卡号不存在！" }, Ui.Run(() => Click(v, "glassButton1")));
            Assert.Equal("姓名：", C<Label>(v, "label2").Text);
            v.FindForm().Close();
        }

        [Fact]
        public void LinesArePricedByTheSingleItemDiscountAndCanBeRemoved()
        {
            // Discount kind 2 prices product 2 at 180 each, so two of them make 360. Product 1
            // keeps its unit price of 30, giving a total of 390.
            Control v = Open(NewMember(2, 0, 0, 0));
            Add(v, 2, 2);
            Add(v, 1, 1);
            DataGridView g = C<DataGridView>(v, "dataGridViewX1");
            Assert.Equal(360.0, g.Rows[0].Cells["金额"].Value);
            Assert.Equal(30.0, g.Rows[1].Cells["单价"].Value);
            Assert.Equal("合计：390", C<Label>(v, "label12").Text);
            g.Rows[0].Selected = true;
            // glassButton3 removes the selected line, so only 洗剪吹 remains.
            Click(v, "glassButton3");
            Assert.Equal(1, g.Rows.Count);
            Assert.Equal("洗剪吹", g.Rows[0].Cells["商品名称"].Value);
            v.FindForm().Close();
        }

        [Fact]
        public void BillOfTwoGoodsFromTheBalanceChangesBalanceTotalAndPoints()
        {
            string kh = NewMember(2, 1000, 0, 0);
            string xh = Db.Value("select 序号 from member where 会员卡号='" + kh + "'");
            double introducer = Db.Number("select 会员积分 from member where 序号='1'");
            double rate = Db.Number("select 消费多少元积一分 from 积分设置表 where 默认积分");
            using (Points())
            {
                Control v = Open(kh);
                // Employee 2 is credited. The commission check below sums 340 for ygname=2.
                C<ComboBox>(v, "comboBox2").SelectedValue = 2;
                Add(v, 2, 1);
                Add(v, 4, 2);
                Assert.Equal("结算成功！", Settle(v, "卡内余额"));
                v.FindForm().Close();
            }
            // Expected points are 10 plus 180 divided by the default rate. The introducer gets a
            // tenth of that, rounded by Convert.ToInt32 (to nearest, ties to even). For example,
            // with a rate of 10, points = 28 and the introducer gains 3.
            double points = 10 + 180 / rate;
            // 1000 - 340: the two lines (one of product 2, two of product 4) cost 340 together.
            Assert.Equal(660, M("卡内余额", kh));
            Assert.Equal(340, M("累计消费", kh));
            Assert.Equal(points, M("会员积分", kh), 6);
            Assert.Equal(introducer + Convert.ToInt32(points / 10), Db.Number("select 会员积分 from member where 序号='1'"));
            // One xiaofei row is written per goods line, so two lines give count 2.
            Assert.Equal("2", Db.Value("select count(*) from xiaofei where 会员='" + xh + "' and 付款方式='卡内余额'"));
            Assert.Equal("340", Db.Value("select sum(金额) from yuangongticheng where ygname=2 and 会员='" + xh + "'"));
        }

        [Fact]
        public void BillByCountLowersTheCountsAndPrintsTheReceipt()
        {
            string kh = NewMember(1, 100, 1, 0);
            string receipt;
            // With ShiF on and PDF printing, settling must produce a receipt that
            // PrintingTests.Printed can capture.
            using (new Settings("SetPrint.ini").Set("SET", "ShiF", "true", "PrintJ", "PDF"))
            {
                Control v = Open(kh);
                Add(v, 1, 1);
                receipt = PrintingTests.Printed(() => Assert.Equal("结算成功！", Settle(v, "计次")));
                v.FindForm().Close();
            }
            // Paying by count uses one of the card's counts and leaves the balance untouched.
            Assert.Equal(0, M("剩余次数", kh));
            Assert.Equal(100, M("卡内余额", kh));
            Assert.NotNull(receipt);
        }

        [Fact]
        public void ShortPaymentIsRefusedAndCashEarnsOnlySpecialPoints()
        {
            string kh = NewMember(1, 100, 0, 0);
            using (Points())
            {
                Control v = Open(kh);
                Add(v, 1, 1);
                Add(v, 4, 1);
                // The bill of 110 exceeds the balance of 100, and the card has no counts. Both
                // refusals must leave 累计消费 at 0.
                Assert.Equal("卡内余额不足！", Settle(v, "卡内余额"));
                Assert.Equal("剩余次数不足！", Settle(v, "计次"));
                Assert.Equal(0, M("累计消费", kh));
                Assert.Equal("结算成功！", Settle(v, "现金"));
                v.FindForm().Close();
            }
            Assert.Equal(100, M("卡内余额", kh));
            Assert.Equal(110, M("累计消费", kh));
            // A cash payment adds the bill to 累计消费 but leaves 卡内余额 at 100. The member ends with 5
            // points.
            Assert.Equal(5, M("会员积分", kh));
        }

        [Fact]
        public void RedemptionLowersThePointsAndShowsTheMemberAgain()
        {
            string kh = NewMember(1, 0, 0, 100);
            // Stock of gift 3 (D003) is read first, so the check can expect a drop of exactly 2.
            double stock = Db.Number("select 库存数量 from dhspin where 序号=3");
            Control v = Open(kh);
            string chosen = null;
            // The listed texts are expected in this order, and the DialogResult values are passed
            // to Ui.Run as answers. Inside the dialog: a search for an unknown name, then quantity
            // 1.5 (refused as not a positive integer), then 6 (refused for too few points), then 2
            // added twice, one line removed, and the redemption confirmed.
            Assert.Equal(new[] { "选择兑换商品", "兑换数量必须为正整数！", "积分不足不能兑换当前商品！", "是否确定兑换以上商品？", "兑换成功！" }, Ui.Run(() => Click(v, "glassButton5"), f =>
            {
                C<TextBox>(f, "textBox2").Text = "1";
                C<TextBox>(f, "textBox1").Text = "无此商品";
                Click(f, "glassButton1");
                C<TextBox>(f, "textBox1").Text = "D003";
                C<DataGridView>(f, "dataGridViewX1").Rows[0].Selected = true;
                C<TextBox>(f, "textBox2").Text = "1.5";
                Click(f, "glassButton1");
                C<TextBox>(f, "textBox2").Text = "6";
                Click(f, "glassButton1");
                C<TextBox>(f, "textBox2").Text = "2";
                Click(f, "glassButton1");
                Click(f, "glassButton1");
                DataGridView list = C<DataGridView>(f, "dataGridViewX2");
                chosen = list.Rows.Count.ToString();
                list.Rows[1].Selected = true;
                Click(f, "glassButton2");
                chosen += "|" + list.Rows.Count;
                Click(f, "glassButton3");
            }, DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes));
            // Two lines were added and one removed, so the list count goes from 2 to 1.
            Assert.Equal("2|1", chosen);
            // 100 - 40: two units cost 40 points, which is also why six units (120) were refused.
            Assert.Equal(60, M("会员积分", kh));
            Assert.Equal(stock - 2, Db.Number("select 库存数量 from dhspin where 序号=3"));
            Assert.Equal("2|40|60", Db.Value("select 兑换数量 || '|' || 兑换分数 || '|' || 剩余积分 from 兑换商品记录 where 会员=(select 序号::text from member where 会员卡号='" + kh + "')"));
            // The view shows the member again after redemption, with the new point total.
            Assert.Equal("会员积分：60", C<Label>(v, "label7").Text);
            v.FindForm().Close();
        }
    }
}

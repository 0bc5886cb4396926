/*
 * Runs a member checkout screen. A card-number lookup loads one member's key, discount method,
 * balance and remaining count into fields; bill lines are collected in the in-memory table dt that
 * the grid shows, and settlement writes them to the database. huiYuan is the shared gate: it stays
 * empty until a lookup succeeds, adding lines and redeeming points refuse to run without it, and
 * ChaXun clears the bill whenever it changes. Settlement runs HeJi, the payment checks and BaoCun
 * in that order, then clears the bill and looks the member up again to refresh the shown values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;
using mrmf;

namespace App.MemberRenewal
{
    /// <summary>
    /// 会员消费：查询会员，开单（商品、数量、员工），按付款方式结算，积分兑换。
    /// </summary>
    public class ConsumptionView : UserControl
    {
        private GroupBox groupBox1;
        private Label label1;
        private TextBox textBox1;
        private Glass.GlassButton glassButton1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBox groupBox2;
        private Label label8;
        private ComboBox comboBox1;
        private Label label9;
        private NumericUpDown numericUpDown1;
        private Label label10;
        private ComboBox comboBox2;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton3;
        private DataGridViewX dataGridViewX1;
        private Panel panel1;
        private Label label11;
        private ComboBox comboBox3;
        private Label label12;
        private Glass.GlassButton glassButton4;
        private Glass.GlassButton glassButton5;
        SqlDB DB = new SqlDB();
        /// <summary>
        /// Holds the bill lines; the column order must match the values passed to dt.Rows.Add when
        /// adding, and the 商品 and 员工 columns hold the keys behind the shown names.
        /// </summary>
        DataTable dt = new DataTable();
        private string huiYuan = "";//会员序号，未查到为空
        private object youHui;//会员的优惠方式
        private double yuE;//卡内余额
        private int ciShu;//剩余次数
        private IContainer components = null;

        public ConsumptionView()
        {
            InitializeComponent();
            dt.Columns.Add("商品");
            dt.Columns.Add("商品名称");
            // Typed as double because HeJi and BaoCun unbox these cells with a direct (double)
            // cast.
            dt.Columns.Add("数量", typeof(double));
            dt.Columns.Add("单价", typeof(double));
            dt.Columns.Add("金额", typeof(double));
            dt.Columns.Add("员工");
            dt.Columns.Add("员工姓名");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ConsumptionView_Load(object sender, EventArgs e)
        {
            comboBox1.DataSource = DB.GetDataSet("select 序号,商品名称,单价 from shangpin order by 序号").Tables[0];
            comboBox1.DisplayMember = "商品名称";
            comboBox1.ValueMember = "序号";
            comboBox2.DataSource = DB.GetDataSet("select 序号,员工姓名 from yuangong order by 序号").Tables[0];
            comboBox2.DisplayMember = "员工姓名";
            comboBox2.ValueMember = "序号";
            comboBox3.SelectedIndex = 0;
            dataGridViewX1.DataSource = dt;
            dataGridViewX1.Columns["商品"].Visible = false;
            dataGridViewX1.Columns["员工"].Visible = false;
        }

        /// <summary>
        /// 按会员卡号查询会员并显示；换了会员则清空账单
        /// </summary>
        private void ChaXun(string kaHao)
        {
            // Left joins keep a member who has no matching card level or discount row; only the
            // first matching row is used.
            DataTable hy = DB.GetDataSet("select m.序号,姓名,会员卡级别,会员卡名称,卡内余额,剩余次数,会员积分,优惠方式 from member m left join hyka h on m.会员卡等级=h.编号 left join yhzl y on m.优惠方式=y.序号 where 会员卡号=@kh", new SqlParameter("@kh", kaHao)).Tables[0];
            DataRow r = hy.Rows.Count > 0 ? hy.Rows[0] : null;
            string xh = r == null ? "" : r["序号"].ToString();
            // The bill is cleared when the member changes, including when the lookup fails and xh
            // is empty, so lines never carry over to another member; looking up the same member
            // again keeps them.
            if (xh != huiYuan)
            {
                dt.Clear();
                HeJi();
            }
            huiYuan = xh;
            string[] lie = { "姓名", "会员卡级别", "会员卡名称", "卡内余额", "剩余次数", "会员积分" };
            Label[] bq = { label2, label3, label4, label5, label6, label7 };
            for (int i = 0; i < lie.Length; i++)
            {
                bq[i].Text = lie[i] + "：" + (r == null ? "" : r[lie[i]].ToString());
            }
            if (r == null)
            {
                MessageBox.Show("该会员卡号不存在！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only a successful lookup reaches here, so after a failed lookup these fields keep
            // the previous member's values. Settlement still cannot use them, because the failure
            // also emptied the bill and adding lines needs huiYuan.
            youHui = r["优惠方式"];
            yuE = Convert.ToDouble(r["卡内余额"]);
            ciShu = Convert.ToInt32(r["剩余次数"]);
        }

        private double HeJi()
        {
            double he = 0;
            foreach (DataRow r in dt.Rows)
            {
                // Example: lines of 31 and 12.5 give 43.5, shown as 合计：43.5; an empty bill gives
                // 0.
                he += (double)r["金额"];
            }
            label12.Text = "合计：" + he;
            return he;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void glassButton1_Click(object sender, EventArgs e)
        {
            ChaXun(textBox1.Text.Trim());
        }

        /// <summary>
        /// 添加：有单项折扣按折后单价，否则按单价
        /// </summary>
        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (huiYuan == "")
            {
                MessageBox.Show("请先查询会员！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRowView sp = (DataRowView)comboBox1.SelectedItem;
            double danJia = Convert.ToDouble(sp["单价"]);
            // Only rows whose BiaoSHi is 'True' count, matched on both the product and the
            // member's discount method; when several match, the first returned row sets the price.
            DataTable zk = DB.GetDataSet("select ZheHouDanjia from 单项折扣 where SpID=@sp and ClassID=@yh and BiaoSHi='True'", new SqlParameter("@sp", sp["序号"]), new SqlParameter("@yh", youHui)).Tables[0];
            if (zk.Rows.Count > 0)
            {
                danJia = Convert.ToDouble(zk.Rows[0][0]);
            }
            // The spinner is limited to 1 through 999, so a quantity is always at least 1.
            double shuLiang = (double)numericUpDown1.Value;
            // The amount is the unit price times the quantity, for example 15.5 × 2 = 31; the
            // employee key and name both come from the second combo box.
            dt.Rows.Add(sp["序号"], sp["商品名称"], shuLiang, danJia, danJia * shuLiang, comboBox2.SelectedValue, comboBox2.Text);
            HeJi();
        }

        /// <summary>
        /// 移除
        /// </summary>
        private void glassButton3_Click(object sender, EventArgs e)
        {
            if (dataGridViewX1.SelectedRows.Count > 0)
            {
                // MultiSelect is off, so at most one row is selected; removing its DataRow also
                // removes the line from the bound grid.
                dt.Rows.Remove(((DataRowView)dataGridViewX1.SelectedRows[0].DataBoundItem).Row);
                HeJi();
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        private void glassButton4_Click(object sender, EventArgs e)
        {
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("请添加消费商品！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string fuKuan = comboBox3.Text;
            double heJi = HeJi();
            // A 卡内余额 payment must cover the whole total, and a 计次 payment needs at least one
            // remaining use; 现金 is not checked. Example: a total of 80 against a balance of 50 is
            // refused.
            if (fuKuan == "卡内余额" && yuE < heJi)
            {
                MessageBox.Show("卡内余额不足！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (fuKuan == "计次" && ciShu <= 0)
            {
                MessageBox.Show("剩余次数不足！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            BaoCun(fuKuan, heJi);
            MessageBox.Show("结算成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            dt.Clear();
            HeJi();
            // Looking up the same member again leaves huiYuan unchanged and refreshes the labels,
            // yuE and ciShu from the updated member row.
            ChaXun(textBox1.Text.Trim());
        }

        private void BaoCun(string fuKuan, double heJi)
        {
            DateTime riQi = DateTime.Now;
            // Example: a time of 10:15:30.678 becomes 10:15:30.000, so the stored value equals the
            // "yyyy-MM-dd HH:mm:ss" text used in the print filter below.
            riQi = riQi.AddTicks(-(riQi.Ticks % TimeSpan.TicksPerSecond));//整秒，打印时按此时间选出本单
            PointCalculator pc = new PointCalculator();
            double jiFen = 0;
            double puTong = 0;//非特殊商品的金额
            foreach (DataRow r in dt.Rows)
            {
                // Every line of one bill shares this riQi, and one commission row is written for
                // each line alongside it.
                DB.TianJia("insert into xiaofei(会员,商品,数量,单价,金额,付款方式,员工,日期) values(@hy,@sp,@sl,@dj,@je,@fk,@yg,@rq)",
                    new SqlParameter("@hy", huiYuan), new SqlParameter("@sp", r["商品"]), new SqlParameter("@sl", r["数量"]), new SqlParameter("@dj", r["单价"]),
                    new SqlParameter("@je", r["金额"]), new SqlParameter("@fk", fuKuan), new SqlParameter("@yg", r["员工"]), new SqlParameter("@rq", riQi));
                DB.TianJia("insert into yuangongticheng(ygname,会员,金额,日期) values(@yg,@hy,@je,@rq)",
                    new SqlParameter("@yg", r["员工"]), new SqlParameter("@hy", huiYuan), new SqlParameter("@je", r["金额"]), new SqlParameter("@rq", riQi));
                // Products listed in teshusp earn points from their quantity through GetTsSpJf;
                // every other line only adds its amount to puTong for the ordinary rule.
                if (DB.GetFanHui("select count(*) from teshusp where 商品主键=@sp", new SqlParameter("@sp", r["商品"])) > 0)
                {
                    jiFen += pc.GetTsSpJf((double)r["数量"], r["商品"].ToString());
                }
                else
                {
                    puTong += (double)r["金额"];
                }
            }
            // Ordinary points need a positive ordinary amount, a payment method that GetJiFenBool
            // accepts, and a default row in 积分设置表; without that row none are given. int.Parse
            // requires huiYuan to be numeric.
            if (puTong > 0 && pc.GetJiFenBool(fuKuan))
            {
                DataTable gz = DB.GetDataSet("select 消费多少元积一分 from 积分设置表 where 默认积分='True'").Tables[0];
                if (gz.Rows.Count > 0)
                {
                    jiFen += pc.GetPtJiFen(puTong, int.Parse(huiYuan), Convert.ToDouble(gz.Rows[0][0]));
                }
            }
            // One update applies the whole bill. 累计消费 always grows by the total, while the balance
            // drops by the total only for 卡内余额 and the count drops by exactly 1 only for 计次,
            // however many lines there are. Example: 卡内余额 with a total of 80 gives @ye 80 and @cs
            // 0.
            DB.TianJia("update member set 累计消费=累计消费+@je,卡内余额=卡内余额-@ye,剩余次数=剩余次数-@cs,会员积分=会员积分+@jf where 序号=@hy",
                new SqlParameter("@je", heJi), new SqlParameter("@ye", fuKuan == "卡内余额" ? heJi : 0.0), new SqlParameter("@cs", fuKuan == "计次" ? 1 : 0),
                new SqlParameter("@jf", jiFen), new SqlParameter("@hy", huiYuan));
            // Called after the member's own points are written, with the same jiFen total.
            pc.AwardIntroducerPoints(jiFen, huiYuan);
            if (fuKuan == "计次")
            {
                // Only 计次 payments print; the filter selects by member and by the whole-second
                // riQi, with any single quotes in the key doubled.
                PrintClass.dayingdb("计次一", " where 会员='" + huiYuan.Replace("'", "''") + "' and 日期='" + riQi.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        private void glassButton5_Click(object sender, EventArgs e)
        {
            if (huiYuan == "")
            {
                MessageBox.Show("请先查询会员！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DHSPinForm dh = new DHSPinForm();
            dh.huiYuan = huiYuan;
            dh.ShowDialog();
            // The member is looked up again, refreshing the labels, only when the dialog has set
            // TianJIaShangPin.
            if (dh.TianJIaShangPin)
            {
                ChaXun(textBox1.Text.Trim());
            }
            // ShowDialog does not dispose the form when it closes, so it is disposed here after
            // its flag has been read.
            dh.Dispose();
        }

        /// <summary>
        /// Docking is laid out from the last added control back to the first, so groupBox1 and then
        /// groupBox2 take the top, panel1 takes the bottom, and the grid, added first, fills what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            groupBox1 = new GroupBox();
            label1 = new Label();
            textBox1 = new TextBox();
            glassButton1 = new Glass.GlassButton();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            groupBox2 = new GroupBox();
            label8 = new Label();
            comboBox1 = new ComboBox();
            label9 = new Label();
            numericUpDown1 = new NumericUpDown();
            label10 = new Label();
            comboBox2 = new ComboBox();
            glassButton2 = new Glass.GlassButton();
            glassButton3 = new Glass.GlassButton();
            dataGridViewX1 = new DataGridViewX();
            panel1 = new Panel();
            label11 = new Label();
            comboBox3 = new ComboBox();
            label12 = new Label();
            glassButton4 = new Glass.GlassButton();
            glassButton5 = new Glass.GlassButton();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            ((ISupportInitialize)dataGridViewX1).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(glassButton1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label7);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(535, 100);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员信息";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 23);
            label1.Name = "label1";
            label1.Size = new Size(65, 12);
            label1.TabIndex = 0;
            label1.Text = "会员卡号：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(77, 19);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(120, 21);
            textBox1.TabIndex = 1;
            // 
            // glassButton1
            // 
            mrmf.AnNiu.SheZhi(glassButton1, "glassButton1", "查询", new Point(210, 18), 2, glassButton1_Click, 58);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 52);
            label2.Name = "label2";
            label2.Size = new Size(41, 12);
            label2.TabIndex = 3;
            label2.Text = "姓名：";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(180, 52);
            label3.Name = "label3";
            label3.Size = new Size(77, 12);
            label3.TabIndex = 4;
            label3.Text = "会员卡级别：";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(350, 52);
            label4.Name = "label4";
            label4.Size = new Size(77, 12);
            label4.TabIndex = 5;
            label4.Text = "会员卡名称：";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 76);
            label5.Name = "label5";
            label5.Size = new Size(65, 12);
            label5.TabIndex = 6;
            label5.Text = "卡内余额：";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(180, 76);
            label6.Name = "label6";
            label6.Size = new Size(65, 12);
            label6.TabIndex = 7;
            label6.Text = "剩余次数：";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(350, 76);
            label7.Name = "label7";
            label7.Size = new Size(65, 12);
            label7.TabIndex = 8;
            label7.Text = "会员积分：";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(comboBox1);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(numericUpDown1);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(comboBox2);
            groupBox2.Controls.Add(glassButton2);
            groupBox2.Controls.Add(glassButton3);
            groupBox2.Dock = DockStyle.Top;
            groupBox2.Location = new Point(0, 100);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(535, 80);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "消费商品";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(12, 23);
            label8.Name = "label8";
            label8.Size = new Size(41, 12);
            label8.TabIndex = 0;
            label8.Text = "商品：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(53, 19);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(110, 20);
            comboBox1.TabIndex = 1;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(175, 23);
            label9.Name = "label9";
            label9.Size = new Size(41, 12);
            label9.TabIndex = 2;
            label9.Text = "数量：";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(216, 19);
            numericUpDown1.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(55, 21);
            numericUpDown1.TabIndex = 3;
            numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(283, 23);
            label10.Name = "label10";
            label10.Size = new Size(41, 12);
            label10.TabIndex = 4;
            label10.Text = "员工：";
            // 
            // comboBox2
            // 
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new Point(324, 19);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(90, 20);
            comboBox2.TabIndex = 5;
            // 
            // glassButton2
            // 
            mrmf.AnNiu.SheZhi(glassButton2, "glassButton2", "添加", new Point(53, 48), 6, glassButton2_Click, 58);
            // 
            // glassButton3
            // 
            mrmf.AnNiu.SheZhi(glassButton3, "glassButton3", "移除", new Point(125, 48), 7, glassButton3_Click, 58);
            // 
            // dataGridViewX1
            // 
            dataGridViewX1.AllowUserToAddRows = false;
            dataGridViewX1.AllowUserToDeleteRows = false;
            dataGridViewX1.AllowUserToOrderColumns = true;
            dataGridViewX1.AllowUserToResizeRows = false;
            dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewX1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewX1.Dock = DockStyle.Fill;
            dataGridViewX1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            dataGridViewX1.GridColor = Color.FromArgb(208, 215, 229);
            dataGridViewX1.Location = new Point(0, 180);
            dataGridViewX1.MultiSelect = false;
            dataGridViewX1.Name = "dataGridViewX1";
            dataGridViewX1.ReadOnly = true;
            dataGridViewX1.RowHeadersVisible = false;
            dataGridViewX1.RowHeadersWidth = 18;
            dataGridViewX1.RowTemplate.Height = 18;
            dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX1.Size = new Size(535, 277);
            dataGridViewX1.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.Controls.Add(label11);
            panel1.Controls.Add(comboBox3);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(glassButton4);
            panel1.Controls.Add(glassButton5);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 457);
            panel1.Name = "panel1";
            panel1.Size = new Size(535, 40);
            panel1.TabIndex = 3;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(12, 14);
            label11.Name = "label11";
            label11.Size = new Size(65, 12);
            label11.TabIndex = 0;
            label11.Text = "付款方式：";
            // 
            // comboBox3
            // 
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox3.FormattingEnabled = true;
            comboBox3.Items.AddRange(new object[] {
            "卡内余额",
            "现金",
            "计次"});
            comboBox3.Location = new Point(77, 10);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new Size(86, 20);
            comboBox3.TabIndex = 1;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(180, 14);
            label12.Name = "label12";
            label12.Size = new Size(41, 12);
            label12.TabIndex = 2;
            label12.Text = "合计：0";
            // 
            // glassButton4
            // 
            mrmf.AnNiu.SheZhi(glassButton4, "glassButton4", "结算", new Point(300, 9), 3, glassButton4_Click, 58);
            // 
            // glassButton5
            // 
            mrmf.AnNiu.SheZhi(glassButton5, "glassButton5", "积分兑换", new Point(372, 9), 4, glassButton5_Click, 70);
            // 
            // ConsumptionView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.Controls.Add(dataGridViewX1);
            this.Controls.Add(panel1);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "ConsumptionView";
            this.Size = new Size(535, 497);
            this.Load += new EventHandler(ConsumptionView_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)numericUpDown1).EndInit();
            ((ISupportInitialize)dataGridViewX1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

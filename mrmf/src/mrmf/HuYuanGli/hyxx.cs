/*
 * Modal dialog that adds or edits one member. Before ShowDialog the caller sets addvsupdate (true
 * for add) and, when editing, Sid. hyxx_Load then fills the level, discount and introducer lists
 * and, when editing, fills the fields from the stored row. Saving validates the input, builds
 * parameters with CanShu, runs an insert or update and stores the outcome in ty, which the caller
 * reads to decide whether to refresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace mrmf.HuYuanGli
{
    public class hyxx : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Label label3;
        private ComboBox comboBox1;
        private Label label4;
        private ComboBox comboBox2;
        private Label label5;
        private ComboBox comboBox3;
        private Label label6;
        private ComboBox comboBox4;
        private Label label7;
        private DateTimePicker dateTimePicker1;
        private Label label8;
        private TextBox textBox3;
        private Label label9;
        private TextBox textBox4;
        private Label label10;
        private TextBox textBox5;
        private Label label11;
        private TextBox textBox6;
        private Label label12;
        private TextBox textBox7;
        private Label label13;
        private NumericControls.NumberTextBox numberTextBox1;
        private Label label14;
        private NumericControls.NumberTextBox numberTextBox2;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
        SqlDB DB = new SqlDB();
        /// <summary>
        /// true means add. It must be set before the dialog is shown because hyxx_Load reads it.
        /// </summary>
        public bool addvsupdate = false;
        public string Sid = "";
        /// <summary>
        /// Set only by saving, so it stays false when the dialog is closed with 退出.
        /// </summary>
        public bool ty = false;
        private IContainer components = null;
        public hyxx()
        {
            InitializeComponent();
        }

        private void hyxx_Load(object sender, EventArgs e)
        {
            comboBox2.DataSource = DB.GetDataSet("select 编号,会员卡级别 from hyka").Tables[0];
            comboBox2.DisplayMember = "会员卡级别";
            comboBox2.ValueMember = "编号";
            comboBox3.DataSource = DB.GetDataSet("select 序号,会员卡名称 from yhzl").Tables[0];
            comboBox3.DisplayMember = "会员卡名称";
            comboBox3.ValueMember = "序号";
            // Leaves out the member being edited so it cannot be chosen as its own introducer.
            DataTable dt = DB.GetDataSet("select 序号,会员卡号,姓名 from member where 序号<>@xh order by 会员卡号", new SqlParameter("@xh", Sid)).Tables[0];
            dt.Columns.Add("xianshi", typeof(string), "会员卡号+' '+姓名");
            // A leading 无 row with an empty 序号 lets the introducer be left blank, and
            // MultiLevelMemberView shows such members at the top level.
            DataRow wu = dt.NewRow();
            wu["序号"] = "";
            wu["姓名"] = "无";
            dt.Rows.InsertAt(wu, 0);
            comboBox4.DataSource = dt;
            comboBox4.DisplayMember = "xianshi";
            comboBox4.ValueMember = "序号";
            // Unchecked means no birth date. It is checked again below only when the stored value
            // is not null.
            dateTimePicker1.Checked = false;
            // Opening balance and remaining count can be entered only when adding; the update
            // statement does not touch them.
            label13.Visible = numberTextBox1.Visible = label14.Visible = numberTextBox2.Visible = addvsupdate;
            if (!addvsupdate)
            {
                DataRow r = DB.GetDataSet("select * from member where 序号=@xh", new SqlParameter("@xh", Sid)).Tables[0].Rows[0];
                textBox1.Text = r["会员卡号"].ToString();
                textBox2.Text = r["姓名"].ToString();
                comboBox1.Text = r["性别"].ToString();
                comboBox2.SelectedValue = r["会员卡等级"];
                comboBox3.SelectedValue = r["优惠方式"];
                // ToString turns a null introducer into the empty value of the 无 row, so that row
                // is selected.
                comboBox4.SelectedValue = r["介绍人"].ToString();
                if (r["出生日期"] != DBNull.Value)
                {
                    dateTimePicker1.Value = (DateTime)r["出生日期"];
                    dateTimePicker1.Checked = true;
                }
                textBox3.Text = r["证件号码"].ToString();
                textBox4.Text = r["联系地址"].ToString();
                textBox5.Text = r["单位职业"].ToString();
                textBox6.Text = r["电子邮件"].ToString();
                textBox7.Text = r["其他信息"].ToString();
            }
        }

        private SqlParameter[] CanShu()
        {
            // Given an explicit type because its value may be DBNull, from which no SQL type can
            // be inferred.
            SqlParameter sr = new SqlParameter("@sr", SqlDbType.DateTime);
            sr.Value = dateTimePicker1.Checked ? (object)dateTimePicker1.Value.Date : DBNull.Value;
            // One array serves both statements: the insert leaves @xh unused and the update leaves
            // @ye and @cs unused. An empty numeric box is parsed as 0.
            return new SqlParameter[] {
                new SqlParameter("@xh", Sid),
                new SqlParameter("@kh", textBox1.Text.Trim()),
                new SqlParameter("@xm", textBox2.Text.Trim()),
                new SqlParameter("@xb", comboBox1.Text),
                new SqlParameter("@dj", comboBox2.SelectedValue),
                new SqlParameter("@yh", comboBox3.SelectedValue),
                new SqlParameter("@js", comboBox4.SelectedValue),
                sr,
                new SqlParameter("@zj", textBox3.Text.Trim()),
                new SqlParameter("@dz", textBox4.Text.Trim()),
                new SqlParameter("@zy", textBox5.Text.Trim()),
                new SqlParameter("@yx", textBox6.Text.Trim()),
                new SqlParameter("@qt", textBox7.Text.Trim()),
                new SqlParameter("@ye", decimal.Parse(numberTextBox1.Text == "" ? "0" : numberTextBox1.Text)),
                new SqlParameter("@cs", int.Parse(numberTextBox2.Text == "" ? "0" : numberTextBox2.Text)) };
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            // Card number and name are the only required fields.
            if (textBox1.Text.Trim() == "" || textBox2.Text.Trim() == "")
            {
                MessageBox.Show("会员卡号和姓名不能为空！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Card numbers must be unique. Excluding the row's own 序号 lets an edit keep its
            // current number.
            if (DB.GetFanHui("select count(*) from member where 会员卡号=@kh and 序号<>@xh", new SqlParameter("@kh", textBox1.Text.Trim()), new SqlParameter("@xh", Sid)) > 0)
            {
                MessageBox.Show("该会员卡号已存在！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (addvsupdate)
            {
                string st = "insert into member(会员卡号,姓名,性别,会员卡等级,优惠方式,介绍人,出生日期,证件号码,联系地址,单位职业,电子邮件,其他信息,卡内余额,剩余次数,加入日期) values(@kh,@xm,@xb,@dj,@yh,@js,@sr,@zj,@dz,@zy,@yx,@qt,@ye,@cs,getdate())";
                // ty holds TianJia's result, and the follow-up calls run only on success.
                ty = DB.TianJia(st, CanShu());
                if (ty)
                {
                    // Reads back the new 序号 by card number, which the check above keeps unique.
                    string xh = DB.GetFanHui("select 序号 from member where 会员卡号=@kh", new SqlParameter("@kh", textBox1.Text.Trim())).ToString();
                    new mrmf.PointCalculator().SetTuJiHy(xh);
                    mrmf.PrintClass.dayingdb("添加会员一", " where 序号='" + xh + "'");
                }
            }
            else
            {
                string st = "update member set 会员卡号=@kh,姓名=@xm,性别=@xb,会员卡等级=@dj,优惠方式=@yh,介绍人=@js,出生日期=@sr,证件号码=@zj,联系地址=@dz,单位职业=@zy,电子邮件=@yx,其他信息=@qt where 序号=@xh";
                ty = DB.TianJia(st, CanShu());
            }
            // Closes after either branch, whether or not the save succeeded; ty carries the
            // result.
            this.Close();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            label2 = new Label();
            textBox2 = new TextBox();
            label3 = new Label();
            comboBox1 = new ComboBox();
            label4 = new Label();
            comboBox2 = new ComboBox();
            label5 = new Label();
            comboBox3 = new ComboBox();
            label6 = new Label();
            comboBox4 = new ComboBox();
            label7 = new Label();
            dateTimePicker1 = new DateTimePicker();
            label8 = new Label();
            textBox3 = new TextBox();
            label9 = new Label();
            textBox4 = new TextBox();
            label10 = new Label();
            textBox5 = new TextBox();
            label11 = new Label();
            textBox6 = new TextBox();
            label12 = new Label();
            textBox7 = new TextBox();
            label13 = new Label();
            numberTextBox1 = new NumericControls.NumberTextBox();
            label14 = new Label();
            numberTextBox2 = new NumericControls.NumberTextBox();
            glassButton2 = new Glass.GlassButton();
            glassButton1 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(14, 19);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "会员卡号：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(99, 15);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(130, 21);
            textBox1.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(244, 19);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "姓名：";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(329, 15);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(130, 21);
            textBox2.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(14, 51);
            label3.Name = "label3";
            label3.TabIndex = 4;
            label3.Text = "性别：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.AddRange(new object[] {
            "男",
            "女"});
            comboBox1.Location = new Point(99, 47);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(130, 21);
            comboBox1.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(244, 51);
            label4.Name = "label4";
            label4.TabIndex = 6;
            label4.Text = "会员卡等级：";
            // 
            // comboBox2
            // 
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Location = new Point(329, 47);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(130, 21);
            comboBox2.TabIndex = 7;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(14, 83);
            label5.Name = "label5";
            label5.TabIndex = 8;
            label5.Text = "优惠方式：";
            // 
            // comboBox3
            // 
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox3.Location = new Point(99, 79);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new Size(130, 21);
            comboBox3.TabIndex = 9;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(244, 83);
            label6.Name = "label6";
            label6.TabIndex = 10;
            label6.Text = "介绍人：";
            // 
            // comboBox4
            // 
            comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox4.Location = new Point(329, 79);
            comboBox4.Name = "comboBox4";
            comboBox4.Size = new Size(130, 21);
            comboBox4.TabIndex = 11;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(14, 115);
            label7.Name = "label7";
            label7.TabIndex = 12;
            label7.Text = "出生日期：";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.ShowCheckBox = true;
            dateTimePicker1.Location = new Point(99, 111);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(130, 21);
            dateTimePicker1.TabIndex = 13;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(244, 115);
            label8.Name = "label8";
            label8.TabIndex = 14;
            label8.Text = "证件号码：";
            // 
            // textBox3
            // 
            textBox3.Location = new Point(329, 111);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(130, 21);
            textBox3.TabIndex = 15;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(14, 147);
            label9.Name = "label9";
            label9.TabIndex = 16;
            label9.Text = "联系地址：";
            // 
            // textBox4
            // 
            textBox4.Location = new Point(99, 143);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(130, 21);
            textBox4.TabIndex = 17;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(244, 147);
            label10.Name = "label10";
            label10.TabIndex = 18;
            label10.Text = "单位职业：";
            // 
            // textBox5
            // 
            textBox5.Location = new Point(329, 143);
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(130, 21);
            textBox5.TabIndex = 19;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(14, 179);
            label11.Name = "label11";
            label11.TabIndex = 20;
            label11.Text = "电子邮件：";
            // 
            // textBox6
            // 
            textBox6.Location = new Point(99, 175);
            textBox6.Name = "textBox6";
            textBox6.Size = new Size(130, 21);
            textBox6.TabIndex = 21;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(244, 179);
            label12.Name = "label12";
            label12.TabIndex = 22;
            label12.Text = "其他信息：";
            // 
            // textBox7
            // 
            textBox7.Location = new Point(329, 175);
            textBox7.Name = "textBox7";
            textBox7.Size = new Size(130, 21);
            textBox7.TabIndex = 23;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(14, 211);
            label13.Name = "label13";
            label13.TabIndex = 24;
            label13.Text = "卡内余额：";
            // 
            // numberTextBox1
            // 
            numberTextBox1.MinValue = 0;
            numberTextBox1.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox1.Precision = 2;
            numberTextBox1.Text = "0";
            numberTextBox1.Location = new Point(99, 207);
            numberTextBox1.Name = "numberTextBox1";
            numberTextBox1.Size = new Size(130, 21);
            numberTextBox1.TabIndex = 25;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(244, 211);
            label14.Name = "label14";
            label14.TabIndex = 26;
            label14.Text = "剩余次数：";
            // 
            // numberTextBox2
            // 
            numberTextBox2.MinValue = 0;
            numberTextBox2.Text = "0";
            numberTextBox2.Location = new Point(329, 207);
            numberTextBox2.Name = "numberTextBox2";
            numberTextBox2.Size = new Size(130, 21);
            numberTextBox2.TabIndex = 27;
            // 
            // glassButton2
            // 
            mrmf.AnNiu.SheZhi(glassButton2, "glassButton2", "保存", new Point(330, 240), 30, glassButton2_Click, 52);
            // 
            // glassButton1
            // 
            mrmf.AnNiu.SheZhi(glassButton1, "glassButton1", "退出", new Point(398, 240), 31, glassButton1_Click, 52);
            // 
            // hyxx
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(470, 275);
            this.Controls.AddRange(new Control[] {
            label1, textBox1, label2, textBox2, label3, comboBox1, label4, comboBox2, label5, comboBox3,
            label6, comboBox4, label7, dateTimePicker1, label8, textBox3, label9, textBox4, label10, textBox5,
            label11, textBox6, label12, textBox7, label13, numberTextBox1, label14, numberTextBox2,
            glassButton2, glassButton1});
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "hyxx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员信息";
            this.Load += new EventHandler(hyxx_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

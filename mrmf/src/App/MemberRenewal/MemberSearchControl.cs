/*
 * A Windows Forms control that searches member records and shows them in a grid. On load it lists
 * every member and fills the discount drop-down. The query button builds a where clause from the
 * keyword and the chosen discount and passes it to HuiYuanXInxi. HuiYuanXInxi runs the joined
 * query through the shared SqlDB and binds the result to the grid. The all button reloads with no
 * filter, and print passes control to the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing ;
using DataAccess;
namespace App.MemberRenewal
{
    public class MemberSearchControl : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// One SqlDB instance serves the drop-down query and every grid query.
        /// </summary>
        private SqlDB DB = new SqlDB();
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ComboBox comboBox1;
        private Label label2;
        private Label label1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox1;
        private Panel panel1;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton3;
        private LxGrdView.LxGridView lxGridView1;

        public MemberSearchControl()
        {
            this.InitializeComponent();
        }
        private void MemberSearchControl_Load(object sender, EventArgs e)
        {
            // An empty filter lists every member.
            this.HuiYuanXInxi("");
            // The first row, value '0' with text 全部优惠, means no discount filter;
            // glassButton1_Click tests for that same text, so both must change together.
            this.comboBox1.DataSource = this.DB.GetDataSet("select '0' as 序号,'全部优惠' as 会员卡名称  union select 序号,会员卡名称 from yhzl").Tables[0];
            this.comboBox1.DisplayMember = "会员卡名称";
            this.comboBox1.ValueMember = "序号";
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Doubling single quotes keeps a typed quote inside the SQL literal.
            string keyword = this.textBox1.Text.ToString().Trim().Replace("'", "''");
            // An empty keyword gives LIKE '%%', matching every non-null card number or name.
            string sw = " where (会员卡号 LIKE '%" + keyword + "%' or  姓名 LIKE '%" + keyword + "%')";
            // SelectedValue is the 序号 column bound in the load handler, and it is appended without
            // quotes.
            if (this.comboBox1.Text.ToString().Trim() != "全部优惠")
                sw = sw + " and m.优惠方式 =" + this.comboBox1.SelectedValue.ToString().Trim();
            this.HuiYuanXInxi(sw);
            // Returning focus to the text box lets the user type the next keyword straight away.
            this.textBox1.Focus();
        }

        private void HuiYuanXInxi(string sw)
        {
            // Inner joins drop members whose card level or discount type has no matching row. The
            // filter is appended as is, so it must start with " where".
            string SqlQuery = "select 会员卡号,会员姓名=姓名,性别,入会日期=加入日期,会员卡级别,优惠方式=y.会员卡名称,会员积分,累计消费 as 消费金额,卡内余额,剩余次数,联系地址,其他信息,证件号码,出生日期,单位职业,电子邮件 from member m inner join hyka h on m.会员卡等级=h.编号 inner join yhzl y on m.优惠方式=y.序号 " + sw;
            // Both grid settings are set again before every bind, whatever filter is passed.
            this.lxGridView1.Setkey = "会员查询001";
            this.lxGridView1.SetSumText = "会员卡号";
            DataSet ds = this.DB.GetDataSet(SqlQuery);
            // Only the first table is bound, and each call replaces the rows already shown.
            this.lxGridView1.xg.DataSource = ds.Tables[0];
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            this.HuiYuanXInxi("");
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            this.lxGridView1.Print();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer split fixes a 77-pixel search area above the grid, and the inner split places
        /// the inputs above the button panel; the Click and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.textBox1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBox1 = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.glassButton1 = new Glass.GlassButton();
            this.glassButton3 = new Glass.GlassButton();
            this.glassButton2 = new Glass.GlassButton();
            this.lxGridView1 = new LxGrdView.LxGridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.lxGridView1);
            this.splitContainer1.Size = new Size(832, 454);
            this.splitContainer1.SplitterDistance = 77;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.textBox1);
            this.splitContainer2.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Size = new Size(832, 77);
            this.splitContainer2.SplitterDistance = 42;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 1;
            this.textBox1.Border.Class = "TextBoxBorder";
            this.textBox1.Location = new Point(102, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(159, 21);
            this.textBox1.TabIndex = 15;
            this.textBox1.WatermarkText = "会员卡号/姓名/简码！";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(338, 15);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(121, 20);
            this.comboBox1.TabIndex = 13;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(267, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "优惠方式：";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(43, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "快速查找：";
            this.panel1.BackColor = Color.LightSteelBlue;
            this.panel1.Controls.Add(this.glassButton1);
            this.panel1.Controls.Add(this.glassButton3);
            this.panel1.Controls.Add(this.glassButton2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, -6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(832, 40);
            this.panel1.TabIndex = 17;
            this.glassButton1.BackColor = Color.WhiteSmoke;
            this.glassButton1.Cursor = Cursors.Hand;
            this.glassButton1.ForeColor = Color.Black;
            this.glassButton1.GlowColor = Color.DarkOrange;
            this.glassButton1.InnerBorderColor = Color.White;
            this.glassButton1.Location = new Point(163, 12);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = Color.Black;
            this.glassButton1.ShineColor = Color.DarkGray;
            this.glassButton1.Size = new Size(58, 23);
            this.glassButton1.TabIndex = 31;
            this.glassButton1.Text = "查询";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            this.glassButton3.BackColor = Color.WhiteSmoke;
            this.glassButton3.Cursor = Cursors.Hand;
            this.glassButton3.ForeColor = Color.Black;
            this.glassButton3.GlowColor = Color.DarkOrange;
            this.glassButton3.InnerBorderColor = Color.White;
            this.glassButton3.Location = new Point(316, 12);
            this.glassButton3.Name = "glassButton3";
            this.glassButton3.OuterBorderColor = Color.Black;
            this.glassButton3.ShineColor = Color.DarkGray;
            this.glassButton3.Size = new Size(58, 23);
            this.glassButton3.TabIndex = 33;
            this.glassButton3.Text = "打印";
            this.glassButton3.Click += new EventHandler(this.glassButton3_Click);
            this.glassButton2.BackColor = Color.WhiteSmoke;
            this.glassButton2.Cursor = Cursors.Hand;
            this.glassButton2.ForeColor = Color.Black;
            this.glassButton2.GlowColor = Color.DarkOrange;
            this.glassButton2.InnerBorderColor = Color.White;
            this.glassButton2.Location = new Point(239, 12);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = Color.Black;
            this.glassButton2.ShineColor = Color.DarkGray;
            this.glassButton2.Size = new Size(58, 23);
            this.glassButton2.TabIndex = 32;
            this.glassButton2.Text = "全部";
            this.glassButton2.Click += new EventHandler(this.glassButton2_Click);
            this.lxGridView1.Dock = DockStyle.Fill;
            this.lxGridView1.Location = new Point(0, 0);
            this.lxGridView1.Name = "lxGridView1";
            this.lxGridView1.Setkey = "";
            this.lxGridView1.SetReadOnlyLx = null;
            this.lxGridView1.SetShowH = null;
            this.lxGridView1.SetSumText = "";
            this.lxGridView1.Size = new Size(832, 376);
            this.lxGridView1.TabIndex = 23;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "MemberSearchControl";
            this.Size = new Size(832, 454);
            this.Load += new EventHandler(this.MemberSearchControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

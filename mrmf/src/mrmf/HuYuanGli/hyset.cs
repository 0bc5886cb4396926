/*
 * Member list page with add, edit, delete and recharge actions. shuaxin reloads the grid from
 * member joined with the level and discount names, and every successful change calls it again. Add
 * and edit open the hyxx dialog and refresh only when its ty flag reports a save. Xuhao reads the
 * hidden 序号 of the selected row, which every action needs.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;

namespace mrmf.HuYuanGli
{
    public class hyset : UserControl
    {
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private DataGridViewX dataGridView1;
        private Glass.GlassButton glassButton5;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton3;
        private Label label1;
        private NumericControls.NumberTextBox numberTextBox1;
        SqlDB DB = new SqlDB();
        private IContainer components = null;
        public hyset()
        {
            InitializeComponent();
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
            groupBox1 = new GroupBox();
            splitContainer1 = new SplitContainer();
            glassButton5 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            glassButton1 = new Glass.GlassButton();
            label1 = new Label();
            numberTextBox1 = new NumericControls.NumberTextBox();
            glassButton3 = new Glass.GlassButton();
            dataGridView1 = new DataGridViewX();
            groupBox1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.FromArgb(248, 246, 230);
            groupBox1.Controls.Add(splitContainer1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(700, 508);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员信息列表";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(3, 17);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(glassButton5);
            splitContainer1.Panel1.Controls.Add(glassButton2);
            splitContainer1.Panel1.Controls.Add(glassButton1);
            splitContainer1.Panel1.Controls.Add(label1);
            splitContainer1.Panel1.Controls.Add(numberTextBox1);
            splitContainer1.Panel1.Controls.Add(glassButton3);
            splitContainer1.Panel2.Controls.Add(dataGridView1);
            splitContainer1.Size = new Size(694, 488);
            splitContainer1.SplitterDistance = 35;
            splitContainer1.TabIndex = 4;
            // 
            // glassButton5
            // 
            mrmf.AnNiu.SheZhi(glassButton5, "glassButton5", "添加", new Point(10, 6), 37, glassButton5_Click, 70);
            // 
            // glassButton2
            // 
            mrmf.AnNiu.SheZhi(glassButton2, "glassButton2", "修改", new Point(90, 6), 38, glassButton2_Click, 70);
            // 
            // glassButton1
            // 
            mrmf.AnNiu.SheZhi(glassButton1, "glassButton1", "删除", new Point(170, 6), 39, glassButton1_Click, 70);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(270, 11);
            label1.Name = "label1";
            label1.Size = new Size(65, 12);
            label1.TabIndex = 40;
            label1.Text = "充值金额：";
            // 
            // numberTextBox1
            // 
            numberTextBox1.Location = new Point(335, 7);
            numberTextBox1.MinValue = 0;
            numberTextBox1.Name = "numberTextBox1";
            numberTextBox1.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox1.Precision = 2;
            numberTextBox1.Size = new Size(80, 21);
            numberTextBox1.TabIndex = 41;
            // 
            // glassButton3
            // 
            mrmf.AnNiu.SheZhi(glassButton3, "glassButton3", "充值", new Point(425, 6), 42, glassButton3_Click, 70);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView1.DefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(694, 449);
            dataGridView1.TabIndex = 26;
            // 
            // hyset
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(groupBox1);
            this.Name = "hyset";
            this.Size = new Size(700, 508);
            this.Load += new EventHandler(hyset_Load);
            groupBox1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            this.ResumeLayout(false);
        }

        private void hyset_Load(object sender, EventArgs e)
        {
            shuaxin();
        }

        private void shuaxin()
        {
            string sql = "select m.序号,m.会员卡号,m.姓名,m.性别,h.会员卡级别,y.会员卡名称,m.会员积分,m.累计消费,m.卡内余额,m.剩余次数,m.加入日期,m.联系地址 from member m left join hyka h on m.会员卡等级=h.编号 left join yhzl y on m.优惠方式=y.序号 order by m.会员卡号";
            dataGridView1.DataSource = DB.GetDataSet(sql).Tables[0];
            // The column exists only after binding, so it is hidden here; Xuhao can still read it.
            dataGridView1.Columns["序号"].Visible = false;
        }

        private string Xuhao()
        {
            // Assumes at least one row is selected, and each caller checks SelectedRows first.
            // FullRowSelect makes a click select the whole row.
            return dataGridView1.SelectedRows[0].Cells["序号"].Value.ToString();
        }

        private void glassButton5_Click(object sender, EventArgs e)
        {
            hyxx hy = new hyxx();
            // true puts hyxx in add mode, which shows the opening balance and count fields.
            hy.addvsupdate = true;
            hy.ShowDialog();
            if (hy.ty)
            {
                shuaxin();
            }
            hy.Dispose();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                hyxx hy = new hyxx();
                hy.addvsupdate = false;
                hy.Sid = Xuhao();
                hy.ShowDialog();
                if (hy.ty)
                {
                    shuaxin();
                }
                hy.Dispose();
            }
            else
            {
                MessageBox.Show("请先选择要修改的会员！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要删除的会员！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Sums the member's consumption, recharge and redemption record counts. Any nonzero
            // total blocks the deletion before confirmation is even asked.
            string sql = "select (select count(*) from xiaofei where 会员=@xh)+(select count(*) from chongzhi where 会员=@xh)+(select count(*) from 兑换商品记录 where 会员=@xh)";
            if (DB.GetFanHui(sql, new SqlParameter("@xh", Xuhao())) > 0)
            {
                MessageBox.Show("该会员有过消费、兑换或充值记录不能删除！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (MessageBox.Show("确定要删除会员吗？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Refreshes and confirms only when TianJia reports success.
                if (DB.TianJia("delete from member where 序号=@xh", new SqlParameter("@xh", Xuhao())))
                {
                    shuaxin();
                    MessageBox.Show("成功删除会员！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            decimal je = 0;
            // A failed parse leaves je at 0, which the check below rejects along with negative
            // amounts.
            decimal.TryParse(numberTextBox1.Text, out je);
            if (dataGridView1.SelectedRows.Count == 0 || je <= 0)
            {
                MessageBox.Show("请选择会员并输入大于0的充值金额！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string xh = Xuhao();
            // && runs the insert only after the balance update succeeds. For example, a balance of
            // 100 and an input of 50.5 leave 150.5 plus one chongzhi row of 50.5 dated now.
            if (DB.TianJia("update member set 卡内余额=卡内余额+@je where 序号=@xh", new SqlParameter("@je", je), new SqlParameter("@xh", xh))
                && DB.TianJia("insert into chongzhi(会员,金额,日期) values(@xh,@je,getdate())", new SqlParameter("@xh", xh), new SqlParameter("@je", je)))
            {
                // Once the box is cleared, a second click fails the amount check until a new
                // amount is typed.
                numberTextBox1.Text = "";
                shuaxin();
                MessageBox.Show("充值成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

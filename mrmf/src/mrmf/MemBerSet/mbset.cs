/*
 * Manages two lookup lists, hyka and yhzl, each with its own read-only grid, text box and
 * add/delete buttons. Load and every successful add or delete call shuaxin, which queries both
 * tables again and rebinds both grids. The buttons of both lists go through the shared TianJia and
 * ShanChu helpers, which differ only in the SQL and controls passed to them.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;

namespace mrmf.MemBerSet
{
    /// <summary>
    /// 会员卡设置：会员卡级别（hyka）与优惠方式（yhzl）的列表、添加、删除；有会员使用的不能删除。
    /// </summary>
    public class mbset : UserControl
    {
        private GroupBox groupBox1;
        private TextBox textBox1;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private DataGridViewX dataGridView1;
        private GroupBox groupBox2;
        private TextBox textBox2;
        private Glass.GlassButton glassButton3;
        private Glass.GlassButton glassButton4;
        private DataGridViewX dataGridView2;
        SqlDB DB = new SqlDB();
        public mbset()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            textBox1 = new TextBox();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            dataGridView1 = new DataGridViewX();
            groupBox2 = new GroupBox();
            textBox2 = new TextBox();
            glassButton3 = new Glass.GlassButton();
            glassButton4 = new Glass.GlassButton();
            dataGridView2 = new DataGridViewX();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            ((ISupportInitialize)dataGridView2).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(glassButton1);
            groupBox1.Controls.Add(glassButton2);
            groupBox1.Controls.Add(dataGridView1);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(380, 500);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "会员卡级别";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(8, 20);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(160, 21);
            textBox1.TabIndex = 1;
            // 
            // glassButton1
            // 
            AnNiu.SheZhi(glassButton1, "glassButton1", "添加", new Point(180, 19), 2, glassButton1_Click);
            // 
            // glassButton2
            // 
            AnNiu.SheZhi(glassButton2, "glassButton2", "删除", new Point(280, 19), 3, glassButton2_Click);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView1.DefaultCellStyle.Font = new Font("宋体", 9F);
            dataGridView1.GridColor = Color.FromArgb(208, 215, 229);
            dataGridView1.Location = new Point(8, 50);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(364, 440);
            dataGridView1.TabIndex = 4;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(textBox2);
            groupBox2.Controls.Add(glassButton3);
            groupBox2.Controls.Add(glassButton4);
            groupBox2.Controls.Add(dataGridView2);
            groupBox2.Location = new Point(390, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(380, 500);
            groupBox2.TabIndex = 5;
            groupBox2.TabStop = false;
            groupBox2.Text = "优惠方式";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(8, 20);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(160, 21);
            textBox2.TabIndex = 6;
            // 
            // glassButton3
            // 
            AnNiu.SheZhi(glassButton3, "glassButton3", "添加", new Point(180, 19), 7, glassButton3_Click);
            // 
            // glassButton4
            // 
            AnNiu.SheZhi(glassButton4, "glassButton4", "删除", new Point(280, 19), 8, glassButton4_Click);
            // 
            // dataGridView2
            // 
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView2.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView2.DefaultCellStyle.Font = new Font("宋体", 9F);
            dataGridView2.GridColor = Color.FromArgb(208, 215, 229);
            dataGridView2.Location = new Point(8, 50);
            dataGridView2.MultiSelect = false;
            dataGridView2.Name = "dataGridView2";
            dataGridView2.ReadOnly = true;
            dataGridView2.RowHeadersVisible = false;
            dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView2.Size = new Size(364, 440);
            dataGridView2.TabIndex = 9;
            // 
            // mbset
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.Controls.Add(groupBox1);
            this.Controls.Add(groupBox2);
            this.Name = "mbset";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(mbset_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)dataGridView1).EndInit();
            ((ISupportInitialize)dataGridView2).EndInit();
            this.ResumeLayout(false);
        }

        private void mbset_Load(object sender, EventArgs e)
        {
            shuaxin();
        }

        private void shuaxin()
        {
            dataGridView1.DataSource = DB.GetDataSet("select 编号,会员卡级别 from hyka order by 编号").Tables[0];
            dataGridView2.DataSource = DB.GetDataSet("select 序号,会员卡名称 from yhzl order by 序号").Tables[0];
            // Columns are generated from the bound table, so hiding must come after binding.
            // Column 0 stays hidden but still holds the id that ShanChu reads.
            dataGridView1.Columns[0].Visible = false;
            dataGridView2.Columns[0].Visible = false;
        }

        /// <summary>添加一行：名称不能为空。</summary>
        private void TianJia(string sql, TextBox tb)
        {
            // The text is trimmed before the blank check and before the insert, so "  " is
            // rejected and " 金卡 " is stored as "金卡".
            if (tb.Text.Trim() == "")
            {
                MessageBox.Show("名称不能为空！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DB.TianJia(sql, new SqlParameter("@mc", tb.Text.Trim()));
            tb.Text = "";
            shuaxin();
        }

        /// <summary>删除所选行：有会员使用（countSql 大于 0）时不删。</summary>
        private void ShanChu(DataGridViewX dg, string countSql, string deleteSql)
        {
            // The grids allow only one full-row selection, so SelectedRows[0] is the chosen row;
            // with nothing selected nothing happens.
            if (dg.SelectedRows.Count == 0) return;
            SqlParameter xh = new SqlParameter("@xh", dg.SelectedRows[0].Cells[0].Value.ToString());
            // A count above zero, from member rows that refer to this id, blocks the delete.
            if (DB.GetFanHui(countSql, xh) > 0)
            {
                MessageBox.Show("已有会员使用，不能删除！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The delete gets its own parameter built from the same value rather than reusing xh.
            DB.TianJia(deleteSql, new SqlParameter("@xh", xh.Value));
            shuaxin();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            TianJia("insert into hyka(会员卡级别) values(@mc)", textBox1);
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            ShanChu(dataGridView1, "select count(*) from member where 会员卡等级=@xh", "delete from hyka where 编号=@xh");
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            TianJia("insert into yhzl(会员卡名称) values(@mc)", textBox2);
        }

        private void glassButton4_Click(object sender, EventArgs e)
        {
            ShanChu(dataGridView2, "select count(*) from member where 优惠方式=@xh", "delete from yhzl where 序号=@xh");
        }
    }
}

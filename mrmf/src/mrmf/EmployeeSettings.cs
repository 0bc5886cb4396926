/*
 * Shows every row of the yuangong table in a read-only grid and lets the operator add, edit or
 * delete employees. On load, the operator account is read from INI section XtXX, key zh, and
 * looked up in 权限表 for the 增加删除修改员工设置 template. A false tf value hides all three buttons. Add and
 * edit open the tianjia dialog modally, and the grid reloads through shuaxin only when the dialog
 * reports ty. Delete first checks yuangongticheng for rows tied to the employee and refuses when
 * any exist.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;

namespace mrmf
{
    public class EmployeeSettings : UserControl
    {
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private DataGridViewX dataGridView1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton5;
        SqlDB DB = new SqlDB();
        INIClass ini = new INIClass();
        private IContainer components = null;
        public EmployeeSettings()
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            groupBox1 = new GroupBox();
            splitContainer1 = new SplitContainer();
            glassButton2 = new Glass.GlassButton();
            glassButton1 = new Glass.GlassButton();
            glassButton5 = new Glass.GlassButton();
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
            groupBox1.Size = new Size(775, 508);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "员工信息列表";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(3, 17);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(glassButton2);
            splitContainer1.Panel1.Controls.Add(glassButton1);
            splitContainer1.Panel1.Controls.Add(glassButton5);
            splitContainer1.Panel2.Controls.Add(dataGridView1);
            splitContainer1.Size = new Size(769, 488);
            splitContainer1.SplitterDistance = 35;
            splitContainer1.TabIndex = 4;
            // 
            // glassButton2
            // 
            glassButton2.BackColor = Color.WhiteSmoke;
            glassButton2.Cursor = Cursors.Hand;
            glassButton2.ForeColor = Color.Black;
            glassButton2.GlowColor = Color.DarkOrange;
            glassButton2.InnerBorderColor = Color.White;
            glassButton2.Location = new Point(210, 6);
            glassButton2.Name = "glassButton2";
            glassButton2.OuterBorderColor = Color.Black;
            glassButton2.ShineColor = Color.DarkGray;
            glassButton2.Size = new Size(87, 23);
            glassButton2.TabIndex = 39;
            glassButton2.Text = "修改";
            glassButton2.Click += new EventHandler(glassButton2_Click);
            // 
            // glassButton1
            // 
            glassButton1.BackColor = Color.WhiteSmoke;
            glassButton1.Cursor = Cursors.Hand;
            glassButton1.ForeColor = Color.Black;
            glassButton1.GlowColor = Color.DarkOrange;
            glassButton1.InnerBorderColor = Color.White;
            glassButton1.Location = new Point(313, 6);
            glassButton1.Name = "glassButton1";
            glassButton1.OuterBorderColor = Color.Black;
            glassButton1.ShineColor = Color.DarkGray;
            glassButton1.Size = new Size(87, 23);
            glassButton1.TabIndex = 38;
            glassButton1.Text = "删除";
            glassButton1.Click += new EventHandler(glassButton1_Click);
            // 
            // glassButton5
            // 
            glassButton5.BackColor = Color.WhiteSmoke;
            glassButton5.Cursor = Cursors.Hand;
            glassButton5.ForeColor = Color.Black;
            glassButton5.GlowColor = Color.DarkOrange;
            glassButton5.InnerBorderColor = Color.White;
            glassButton5.Location = new Point(107, 6);
            glassButton5.Name = "glassButton5";
            glassButton5.OuterBorderColor = Color.Black;
            glassButton5.ShineColor = Color.DarkGray;
            glassButton5.Size = new Size(87, 23);
            glassButton5.TabIndex = 37;
            glassButton5.Text = "添加";
            glassButton5.Click += new EventHandler(glassButton5_Click);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            dataGridView1.GridColor = Color.FromArgb(208, 215, 229);
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowHeadersWidth = 18;
            dataGridView1.RowTemplate.Height = 18;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(769, 449);
            dataGridView1.TabIndex = 26;
            dataGridView1.DoubleClick += new EventHandler(glassButton2_Click);
            // 
            // EmployeeSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(groupBox1);
            this.Name = "EmployeeSettings";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(EmployeeSettings_Load);
            groupBox1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            this.ResumeLayout(false);
        }

        private void EmployeeSettings_Load(object sender, EventArgs e)
        {
            // Boolean.Parse throws unless the trimmed tf text is True or False in any letter case,
            // and Rows[0] throws when the operator has no permission row for this template.
            if (!Boolean.Parse(DB.GetDataSet("select tf from 权限表 where caozuoyuan='" + ini.IniReadValue("XtXX", "zh").Replace("'", "''") + "' and moban='增加删除修改员工设置'").Tables[0].Rows[0][0].ToString().Trim()))
            {
                glassButton5.Visible = false;
                glassButton2.Visible = false;
                glassButton1.Visible = false;
            }
            dataGridView1.DataSource = DB.GetDataSet("select * from yuangong").Tables[0].DefaultView;
            // The 序号 column stays in the grid but is hidden, so edit and delete can still read the
            // key from the selected row.
            dataGridView1.Columns["序号"].Visible = false;
        }
        /// <summary>
        /// Binds the table itself rather than its DefaultView as Load does; both show the same
        /// rows.
        /// </summary>
        private void shuaxin()
        {
            string sql = "select * from yuangong";
            DataSet dsjl = DB.GetDataSet(sql);
            dataGridView1.DataSource = dsjl.Tables[0];
            dataGridView1.Columns["序号"].Visible = false;
        }
        private void glassButton5_Click(object sender, EventArgs e)
        {
            tianjia tj = new tianjia();
            tj.addvsupdate = true;
            tj.ShowDialog();
            if (tj.ty)
            {
                shuaxin();
            }
            tj.Dispose();
        }

        /// <summary>
        /// Grid double-click also runs this handler and stays active when the buttons are hidden,
        /// so permission is checked again here; without permission it returns without any message.
        /// </summary>
        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (Boolean.Parse(DB.GetDataSet("select tf from 权限表 where caozuoyuan='" + ini.IniReadValue("XtXX", "zh").Replace("'", "''") + "' and moban='增加删除修改员工设置'").Tables[0].Rows[0][0].ToString().Trim()))
            {
                if (dataGridView1.RowCount > 0)
                {
                    tianjia tj = new tianjia();
                    tj.addvsupdate = false;
                    // Sid carries the 序号 of the selected row, and addvsupdate false puts tianjia
                    // into edit mode.
                    tj.Sid = dataGridView1.SelectedRows[0].Cells["序号"].Value.ToString();
                    tj.ShowDialog();
                    if (tj.ty)
                    {
                        shuaxin();
                    }
                    tj.Dispose();
                }
                else
                {
                    MessageBox.Show("目前系统没有员工记录，不能被修改！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            string tsstring = "";
            string sql = "";
            // s is an outcome code: 0 shows tsstring, 1 marks a successful delete and triggers a
            // refresh, and 3 means the user answered No, which suppresses the final message box.
            int s = 0;
            if (dataGridView1.RowCount > 0)
            {
                sql = "select count(*) from yuangongticheng where ygname='" + dataGridView1.SelectedRows[0].Cells["序号"].Value.ToString() + "'";

                // GetFanHui returns the count of yuangongticheng rows whose ygname equals the
                // selected 序号; any positive count blocks the delete.
                if (!(DB.GetFanHui(sql) > 0))
                {
                    DialogResult dr = MessageBox.Show("确定要删除用户吗？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {

                        sql = "delete from yuangong where 序号='" + dataGridView1.SelectedRows[0].Cells["序号"].Value.ToString().Trim() + "'";
                        // TianJia reports success as a bool, which selects the message and whether
                        // the grid reloads.
                        bool tf = DB.TianJia(sql);
                        if (tf)
                        {
                            tsstring = "成功删除用户！";
                            s = 1;

                        }
                        else
                        {
                            tsstring = "删除用户失败！";
                        }
                        if (s == 1)
                        {
                            this.shuaxin();
                        }
                    }
                    else
                    {
                        s = 3;
                    }
                }
                else
                {
                    tsstring = "该员工有过工作记录不能删除！";
                }
            }
            else
            {
                tsstring = "目前系统没有员工记录！";
            }
            if (s != 3)
            {
                MessageBox.Show(tsstring, "提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

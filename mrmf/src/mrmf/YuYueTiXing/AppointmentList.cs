/*
 * A user control that lists the rows of 预约管理 in a read-only grid, 未接待 ones first and each group
 * ordered by 预约时间. 添加 opens AppointmentEditor empty, while 修改 or a double-click on the grid opens
 * it for the selected row. Both show the editor modally and reload the grid only if it set
 * biaoshi.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;

namespace mrmf.YuYueTiXing
{
    /// <summary>
    /// 预约提醒：按预约时间列出预约，未接待的在前；添加、修改通过预约管理窗口。
    /// </summary>
    public class AppointmentList : UserControl
    {
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private DataGridViewX dataGridView1;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        SqlDB DB = new SqlDB();

        public AppointmentList()
        {
            InitializeComponent();
        }

        private void AppointmentList_Load(object sender, EventArgs e)
        {
            shuaxin();
        }

        private void shuaxin()
        {
            dataGridView1.DataSource = DB.GetDataSet("select a.编号, a.预约时间, y.员工姓名 as 预约员工, a.详细信息, a.接待状态 from 预约管理 a left join yuangong y on a.预约员工 = y.序号 order by case when a.接待状态 = '未接待' then 0 else 1 end, a.预约时间").Tables[0];
            // 编号 stays in the table, only hidden, because DaKai reads it from the selected row.
            dataGridView1.Columns["编号"].Visible = false;
        }

        private void DaKai(bool addvsup)
        {
            AppointmentEditor yy = new AppointmentEditor();
            yy.addvsup = addvsup;
            // Only the 修改 path, DaKai(true), passes the selected row's 编号; glassButton2_Click has
            // already checked that a row is selected.
            if (addvsup) yy.weiyizi = dataGridView1.SelectedRows[0].Cells["编号"].Value.ToString();
            yy.ShowDialog();
            if (yy.biaoshi)
            {
                shuaxin();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after biaoshi has been read.
            yy.Dispose();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            DaKai(false);
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                DaKai(true);
            }
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            groupBox1 = new GroupBox();
            splitContainer1 = new SplitContainer();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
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
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "预约提醒";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(3, 17);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(glassButton1);
            splitContainer1.Panel1.Controls.Add(glassButton2);
            splitContainer1.Panel2.Controls.Add(dataGridView1);
            splitContainer1.Size = new Size(769, 488);
            splitContainer1.SplitterDistance = 35;
            splitContainer1.TabIndex = 0;
            // 
            // glassButton1, glassButton2
            // 
            AnNiu.SheZhi(glassButton1, "glassButton1", "添加", new Point(107, 6), 1, new EventHandler(glassButton1_Click));
            AnNiu.SheZhi(glassButton2, "glassButton2", "修改", new Point(210, 6), 2, new EventHandler(glassButton2_Click));
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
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
            dataGridView1.GridColor = Color.FromArgb(208, 215, 229);
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowTemplate.Height = 18;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(769, 449);
            dataGridView1.TabIndex = 3;
            dataGridView1.DoubleClick += new EventHandler(glassButton2_Click);
            // 
            // AppointmentList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(groupBox1);
            this.Name = "AppointmentList";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(AppointmentList_Load);
            groupBox1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}

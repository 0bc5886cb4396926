/*
 * Base form for every statistics report: each subclass passes a title, a sum column, its SQL and
 * whether dates apply. Opening the form and clicking the query button both run the stored SQL with
 * the two pickers' dates and bind the first table of the result to the grid. The print button
 * prints the grid.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using LxGrdView;

namespace TjBb
{
    /// <summary>
    /// 统计报表的共同窗体：日期范围（有范围的报表）、查询、带合计行的表格和打印。
    /// 各报表只给出标题、合计列和查询语句（@ks 起始日，@js 截止日的次日）。
    /// </summary>
    public class ReportForm : Form
    {
        private Label label1;
        private Label label2;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private LxGridView lxGridView1;
        SqlDB DB = new SqlDB();
        string sql;
        private IContainer components = null;

        public ReportForm(string biaoti, string heji, string sql, bool riqi)
        {
            InitializeComponent();
            this.sql = sql;
            Text = biaoti;
            lxGridView1.Setkey = biaoti;
            lxGridView1.SetSumText = heji;
            // When false, the pickers are hidden but still supply @ks and @js, which such queries
            // do not use.
            label1.Visible = label2.Visible = dateTimePicker1.Visible = dateTimePicker2.Visible = riqi;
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
            label2 = new Label();
            dateTimePicker1 = new DateTimePicker();
            dateTimePicker2 = new DateTimePicker();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            lxGridView1 = new LxGridView();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 16);
            label1.Name = "label1";
            label1.Size = new Size(41, 12);
            label1.TabIndex = 0;
            label1.Text = "日期：";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Format = DateTimePickerFormat.Short;
            dateTimePicker1.Location = new Point(56, 12);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(110, 21);
            dateTimePicker1.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(172, 16);
            label2.Name = "label2";
            label2.Size = new Size(17, 12);
            label2.TabIndex = 2;
            label2.Text = "至";
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.Format = DateTimePickerFormat.Short;
            dateTimePicker2.Location = new Point(195, 12);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.Size = new Size(110, 21);
            dateTimePicker2.TabIndex = 3;
            // 
            // glassButton1
            // 
            mrmf.AnNiu.SheZhi(glassButton1, "glassButton1", "查询", new Point(325, 11), 4, glassButton1_Click, 75);
            // 
            // glassButton2
            // 
            mrmf.AnNiu.SheZhi(glassButton2, "glassButton2", "打印", new Point(410, 11), 5, glassButton2_Click, 75);
            // 
            // lxGridView1
            // 
            lxGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lxGridView1.Location = new Point(0, 44);
            lxGridView1.Name = "lxGridView1";
            lxGridView1.Size = new Size(624, 357);
            lxGridView1.TabIndex = 6;
            // 
            // ReportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(624, 401);
            this.Controls.Add(label1);
            this.Controls.Add(dateTimePicker1);
            this.Controls.Add(label2);
            this.Controls.Add(dateTimePicker2);
            this.Controls.Add(glassButton1);
            this.Controls.Add(glassButton2);
            this.Controls.Add(lxGridView1);
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(glassButton1_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void glassButton1_Click(object sender, EventArgs e)
        {
            // @ks is the start day at midnight and @js is the day after the end day, so queries
            // using >= @ks and < @js include the whole end day. Picking the same day in both
            // pickers covers exactly 24 hours.
            lxGridView1.xg.DataSource = DB.GetDataSet(sql, new SqlParameter("@ks", dateTimePicker1.Value.Date), new SqlParameter("@js", dateTimePicker2.Value.Date.AddDays(1))).Tables[0];
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void glassButton2_Click(object sender, EventArgs e)
        {
            lxGridView1.Print();
        }
    }
}

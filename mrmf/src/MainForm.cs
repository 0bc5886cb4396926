/*
 * Main window: a top strip of five buttons switches the lower panel between function panels. The
 * last button instead opens the report window as a modal dialog. XianShi keeps at most one panel
 * in panel2, disposing the previous one before adding the new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mrmf
{
    /// <summary>
    /// 主窗口：上方为功能按钮，下方显示所选的功能面板。
    /// </summary>
    public class MainForm : Form
    {
        private Panel panel1;
        private Panel panel2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton3;
        private Glass.GlassButton glassButton4;
        private Glass.GlassButton glassButton5;
        private IContainer components = null;

        public MainForm()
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

        private void XianShi(Control user)
        {
            // The old panel is disposed, not just removed, so switching does not leave its
            // controls and handles alive.
            if (panel2.Controls.Count > 0) panel2.Controls[0].Dispose();
            panel2.Controls.Clear();
            user.Dock = DockStyle.Fill;
            panel2.Controls.Add(user);
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            XianShi(new App.MemberRenewal.MemberConsumptionForm());
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            XianShi(new mrmf.HuYuanGli.MemberManagementForm());
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            XianShi(new SettingsHost());
        }

        private void glassButton4_Click(object sender, EventArgs e)
        {
            XianShi(new mrmf.YuYueTiXing.AppointmentList());
        }

        private void glassButton5_Click(object sender, EventArgs e)
        {
            TjBb.Form1 f1 = new TjBb.Form1();
            // The report window is modal and is disposed as soon as it closes. It does not touch
            // panel2.
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The Fill panel is added before the top strip. Because docking lays out later-added
        /// controls first, panel1 takes the top 40 pixels and panel2 fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.glassButton1 = new Glass.GlassButton();
            this.glassButton2 = new Glass.GlassButton();
            this.glassButton3 = new Glass.GlassButton();
            this.glassButton4 = new Glass.GlassButton();
            this.glassButton5 = new Glass.GlassButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightSteelBlue;
            this.panel1.Controls.Add(this.glassButton1);
            this.panel1.Controls.Add(this.glassButton2);
            this.panel1.Controls.Add(this.glassButton3);
            this.panel1.Controls.Add(this.glassButton4);
            this.panel1.Controls.Add(this.glassButton5);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 40);
            this.panel1.TabIndex = 0;
            AnNiu.SheZhi(this.glassButton1, "glassButton1", "会员消费", new Point(12, 9), 1, new EventHandler(this.glassButton1_Click));
            AnNiu.SheZhi(this.glassButton2, "glassButton2", "会员管理", new Point(111, 9), 2, new EventHandler(this.glassButton2_Click));
            AnNiu.SheZhi(this.glassButton3, "glassButton3", "系统设置", new Point(210, 9), 3, new EventHandler(this.glassButton3_Click));
            AnNiu.SheZhi(this.glassButton4, "glassButton4", "预约提醒", new Point(309, 9), 4, new EventHandler(this.glassButton4_Click));
            AnNiu.SheZhi(this.glassButton5, "glassButton5", "统计报表", new Point(408, 9), 5, new EventHandler(this.glassButton5_Click));
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(248, 246, 230);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(900, 560);
            this.panel2.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员管理系统";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

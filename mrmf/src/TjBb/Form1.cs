/*
 * Shows one report panel in a small fixed-size window centred on screen, and defines click
 * handlers that each open one statistics dialog modally and dispose it after it closes.
 * InitializeComponent builds the panel and sets the form's look inside a suspended layout, so the
 * constructor must call it before the window is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SGSQLDB;
using System.Data.SqlClient;
using LxGrdView;

namespace TjBb
{
    /// <summary>
    /// Fixed-size host window with no maximise or minimise box. The report panel at (3, 4), sized
    /// 287×173, fits inside the 293×186 client area and leaves a 3-pixel right edge and 9-pixel
    /// bottom edge.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Created and positioned in InitializeComponent; it is the only control this form adds.
        /// </summary>
        SalesReportPanel baoBiaoZKJ1;
        /// <summary>
        /// Stays null in the shown code, so Dispose skips the container release unless something
        /// assigns it.
        /// </summary>
        private IContainer components = null;

        public Form1()
        {
            // Must run first, because the panel field is null until this call creates it.
            InitializeComponent();
        }

        /// <summary>
        /// Each handler builds a new report dialog per click and shows it modally, so this window
        /// stays blocked until the dialog closes.
        /// </summary>
        private void button6_Click_1(object sender, EventArgs e)
        {
            yuangongticheng f1 = new yuangongticheng();
            f1.ShowDialog();
            // Disposed right after ShowDialog because a modally shown form is only hidden, not
            // disposed, when it closes.
            f1.Dispose();
        }
        private void btnDHSP_Click(object sender, EventArgs e)
        {
            DuiHuanShangPinTJ f1 = new DuiHuanShangPinTJ();
            f1.ShowDialog();
            f1.Dispose();
         }

        private void button4_Click_1(object sender, EventArgs e)
        {
            kucunshangpin f1 = new kucunshangpin();
            f1.ShowDialog();
            f1.Dispose();
        }
        private void button3_Click_1(object sender, EventArgs e)
        {
            huiyuanchongzhi f1 = new huiyuanchongzhi();
            f1.ShowDialog();
            f1.Dispose();
        }
        private void button1_Click_1(object sender, EventArgs e)
        {
            MemberConsumptionReport yf1 = new MemberConsumptionReport();
            yf1.ShowDialog();
            yf1.Dispose();
        }
        private void button5_Click_1(object sender, EventArgs e)
        {
            ProductConsumptionReport f1 = new ProductConsumptionReport();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            MemberStatusForm f1 = new MemberStatusForm();
            f1.ShowDialog();
            f1.Dispose();
        }

        private void buttonX6_Click(object sender, EventArgs e)
        {
            ZongHeTongJi f1 = new ZongHeTongJi();
            f1.ShowDialog();
            f1.Dispose();
        }

        /// <summary>
        /// The base call must still run after the container is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while properties are set and resumed with false, so no immediate
        /// layout pass is forced; the icon comes from this form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.baoBiaoZKJ1 = new SalesReportPanel();
            this.SuspendLayout();
            // 
            // baoBiaoZKJ1
            // 
            this.baoBiaoZKJ1.Location = new Point(3, 4);
            this.baoBiaoZKJ1.Name = "baoBiaoZKJ1";
            this.baoBiaoZKJ1.Size = new Size(287, 173);
            this.baoBiaoZKJ1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(293, 186);
            this.Controls.Add(this.baoBiaoZKJ1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "统计报表";
            this.ResumeLayout(false);
        }
    }
}

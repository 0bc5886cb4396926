/*
 * Builds a panel with a fixed 110-pixel left column of two buttons and a right area that shows one
 * view at a time. Loading puts a hyset view on the right. The first button swaps in a new hyset
 * and the second a new MultiLevelMemberView, each time disposing the current view, clearing the
 * panel and docking the replacement to fill it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mrmf.HuYuanGli
{
    public class MemberManagementForm : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private Splitter splitter1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;

        DataAccess.SqlDB DB = new DataAccess.SqlDB();
        public MemberManagementForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the guard skips it, and the
        /// child views are disposed through base.Dispose along with the other controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel1 is fixed at 110 pixels, so resizing the panel only widens or narrows the
        /// right-hand view.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.splitter1 = new Splitter();
            this.glassButton1 = new Glass.GlassButton();
            this.glassButton2 = new Glass.GlassButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.glassButton2);
            this.splitContainer1.Panel1.Controls.Add(this.glassButton1);
            this.splitContainer1.Panel1.Controls.Add(this.splitter1);
            this.splitContainer1.Size = new Size(813, 522);
            this.splitContainer1.SplitterDistance = 110;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = Color.Khaki;
            this.splitter1.Cursor = Cursors.Default;
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new Point(109, 0);
            this.splitter1.MinExtra = 1;
            this.splitter1.MinSize = 1;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(1, 522);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // glassButton1
            // 
            this.glassButton1.BackColor = Color.WhiteSmoke;
            this.glassButton1.Cursor = Cursors.Hand;
            this.glassButton1.ForeColor = Color.Black;
            this.glassButton1.GlowColor = Color.DarkOrange;
            this.glassButton1.InnerBorderColor = Color.White;
            this.glassButton1.Location = new Point(12, 87);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = Color.Black;
            this.glassButton1.ShineColor = Color.DarkGray;
            this.glassButton1.Size = new Size(87, 23);
            this.glassButton1.TabIndex = 31;
            this.glassButton1.Text = "会员管理";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            // 
            // glassButton2
            // 
            this.glassButton2.BackColor = Color.WhiteSmoke;
            this.glassButton2.Cursor = Cursors.Hand;
            this.glassButton2.ForeColor = Color.Black;
            this.glassButton2.GlowColor = Color.DarkOrange;
            this.glassButton2.InnerBorderColor = Color.White;
            this.glassButton2.Location = new Point(12, 131);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = Color.Black;
            this.glassButton2.ShineColor = Color.DarkGray;
            this.glassButton2.Size = new Size(87, 23);
            this.glassButton2.TabIndex = 32;
            this.glassButton2.Text = "多级会员";
            this.glassButton2.Click += new EventHandler(this.glassButton2_Click);
            // 
            // MemberManagementForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "Hygli";
            this.Size = new Size(813, 522);
            this.Load += new EventHandler(this.MemberManagementForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the same settings view as glassButton1, so the right side is filled as soon as the
        /// panel loads.
        /// </summary>
        private void MemberManagementForm_Load(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2.Controls.Clear();
            hyset h = new hyset();
            h.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(h);
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Disposing the current view releases its handle and resources, which Clear alone
            // would not do because it only detaches the view. Clear then removes anything left, so
            // only the new hyset remains.
            if (this.splitContainer1.Panel2.Controls.Count > 0) this.splitContainer1.Panel2.Controls[0].Dispose();
            this.splitContainer1.Panel2.Controls.Clear();
            hyset h = new hyset();
            h.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(h);
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            // Clearing first keeps Panel2 to a single view; without it, each click would stack
            // another docked view behind the last.
            if (this.splitContainer1.Panel2.Controls.Count > 0) this.splitContainer1.Panel2.Controls[0].Dispose();
            this.splitContainer1.Panel2.Controls.Clear();
            MultiLevelMemberView h = new MultiLevelMemberView();
            h.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(h);
        }
    }
}

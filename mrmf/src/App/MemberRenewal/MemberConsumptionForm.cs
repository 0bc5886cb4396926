/*
 * A two-column screen whose left column has two buttons that switch the right column between a
 * ConsumptionView and a MemberSearchControl. Every switch replaces the hosted view with a newly
 * built, fill-docked instance, so no view state carries over between switches.
 */
using Glass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace App.MemberRenewal
{
    /// <summary>
    /// Left panel holds the switch buttons at fixed width; the right panel hosts the active view.
    /// </summary>
    public class MemberConsumptionForm : UserControl
    {
        private SplitContainer splitContainer1;
        private Splitter splitter1;
        private GlassButton glassButton2;
        private GlassButton glassButton1;
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Panel1 is fixed and the splitter is locked, so resizing only grows Panel2 while the
        /// button column keeps its 110 pixel splitter distance. The one-pixel khaki Splitter docked
        /// right inside Panel1 only draws the column border.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MemberConsumptionForm));
            this.splitContainer1 = new SplitContainer();
            this.splitter1 = new Splitter();
            this.glassButton1 = new GlassButton();
            this.glassButton2 = new GlassButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackgroundImage = (Image)resources.GetObject("splitContainer1.Panel1.BackgroundImage");
            this.splitContainer1.Panel1.Controls.Add(this.glassButton2);
            this.splitContainer1.Panel1.Controls.Add(this.glassButton1);
            this.splitContainer1.Panel1.Controls.Add(this.splitter1);
            this.splitContainer1.Size = new Size(645, 497);
            this.splitContainer1.SplitterDistance = 110;
            this.splitContainer1.TabIndex = 1;
            this.splitter1.BackColor = Color.Khaki;
            this.splitter1.Cursor = Cursors.Default;
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new Point(109, 0);
            this.splitter1.MinExtra = 1;
            this.splitter1.MinSize = 1;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(1, 497);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            this.glassButton1.BackColor = Color.WhiteSmoke;
            this.glassButton1.Cursor = Cursors.Hand;
            this.glassButton1.ForeColor = Color.Black;
            this.glassButton1.GlowColor = Color.DarkOrange;
            this.glassButton1.InnerBorderColor = Color.White;
            this.glassButton1.Location = new Point(16, 88);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = Color.Black;
            this.glassButton1.ShineColor = Color.DarkGray;
            this.glassButton1.Size = new Size(87, 23);
            this.glassButton1.TabIndex = 30;
            this.glassButton1.Text = "会员消费";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            this.glassButton2.BackColor = Color.WhiteSmoke;
            this.glassButton2.Cursor = Cursors.Hand;
            this.glassButton2.ForeColor = Color.Black;
            this.glassButton2.GlowColor = Color.DarkOrange;
            this.glassButton2.InnerBorderColor = Color.White;
            this.glassButton2.Location = new Point(16, 129);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = Color.Black;
            this.glassButton2.ShineColor = Color.DarkGray;
            this.glassButton2.Size = new Size(87, 23);
            this.glassButton2.TabIndex = 31;
            this.glassButton2.Text = "会员查询";
            this.glassButton2.Click += new EventHandler(this.glassButton2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.splitContainer1);
            base.Name = "MemberConsumptionForm";
            base.Size = new Size(645, 497);
            base.Load += new EventHandler(this.MemberConsumptionForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        public MemberConsumptionForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Opens the purchase view by default, same as the first button.
        /// </summary>
        private void MemberConsumptionForm_Load(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2.Controls.Clear();
            ConsumptionView fei = new ConsumptionView();
            fei.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(fei);
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Each click builds a new view, so input in the previous one is lost; clearing first
            // keeps a single filled view in the panel.
            if (this.splitContainer1.Panel2.Controls.Count > 0) this.splitContainer1.Panel2.Controls[0].Dispose();
            this.splitContainer1.Panel2.Controls.Clear();
            ConsumptionView fei = new ConsumptionView();
            fei.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(fei);
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            // Disposing only Controls[0] is enough because each handler leaves at most one child
            // in Panel2.
            if (this.splitContainer1.Panel2.Controls.Count > 0) this.splitContainer1.Panel2.Controls[0].Dispose();
            this.splitContainer1.Panel2.Controls.Clear();
            MemberSearchControl hycc = new MemberSearchControl();
            hycc.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(hycc);
        }
    }
}

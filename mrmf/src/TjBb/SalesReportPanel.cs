/*
 * Shows eight styled buttons and sends each click to a handler that opens one report form as a
 * modal dialog. The constructor runs InitializeComponent, which creates the buttons and wires
 * every Click event. Each handler builds its own form, waits on ShowDialog, then disposes it, so
 * no form instance is shared between clicks. The panel keeps no state beyond the button fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TjBb
{
    /// <summary>
    /// Launcher grid of eight buttons in two columns at x 18 and 167; each button opens one report
    /// form modally.
    /// </summary>
    public class SalesReportPanel : UserControl
    {
        /// <summary>
        /// Button numbers map to grid cells: 3 and 4 on the top row (y 16), 2 and 1 at y 55, 6 and
        /// 5 at y 95, 7 and 8 at y 136 and 135. In each pair the left button comes first.
        /// </summary>
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton3;
        private Glass.GlassButton glassButton4;
        private Glass.GlassButton glassButton5;
        private Glass.GlassButton glassButton6;
        private Glass.GlassButton glassButton7;
        private Glass.GlassButton glassButton8;
        private IContainer components = null;

        public SalesReportPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handler numbers follow designer names, not screen position: glassButton3 sits top left
        /// at (18, 16).
        /// </summary>
        private void glassButton3_Click(object sender, EventArgs e)
        {
            // A fresh dialog on every click, so nothing carries over between openings; ShowDialog
            // blocks until the report closes.
            MemberConsumptionReport ty = new MemberConsumptionReport();
            ty.ShowDialog();
            // Closing a form shown with ShowDialog hides it without disposing it, so this call
            // releases its window resources; every handler below repeats the same create, show and
            // dispose steps.
            ty.Dispose();
        }

        private void glassButton4_Click(object sender, EventArgs e)
        {
            MemberStatusForm hyqk = new MemberStatusForm();
            hyqk.ShowDialog();
            hyqk.Dispose();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            huiyuanchongzhi hycz = new huiyuanchongzhi();
            hycz.ShowDialog();
            hycz.Dispose();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            ProductConsumptionReport sptj = new ProductConsumptionReport();
            sptj.ShowDialog();
            sptj.Dispose();
        }

        private void glassButton6_Click(object sender, EventArgs e)
        {
            kucunshangpin kcsp = new kucunshangpin();
            kcsp.ShowDialog();
            kcsp.Dispose();
        }

        private void glassButton5_Click(object sender, EventArgs e)
        {
            yuangongticheng ygtc = new yuangongticheng();
            ygtc.ShowDialog();
            ygtc.Dispose();
        }

        private void glassButton7_Click(object sender, EventArgs e)
        {
            ZongHeTongJi jiansuo = new ZongHeTongJi();
            jiansuo.ShowDialog();
            jiansuo.Dispose();
        }

        private void glassButton8_Click(object sender, EventArgs e)
        {
            DuiHuanShangPinTJ dhsptj = new DuiHuanShangPinTJ();
            dhsptj.ShowDialog();
            dhsptj.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds a component.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The buttons are in Controls, so the base call disposes them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout stops layout passes while the eight buttons are configured, and
        /// ResumeLayout(false) resumes without forcing an immediate pass. Tab order runs from
        /// TabIndex 39 to 46: buttons 1, 2, 3, 4, then 8, 7, 6, 5. The 287 by 173 size leaves 19
        /// pixels right of the 268-pixel column edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.glassButton1 = new Glass.GlassButton();
            this.glassButton2 = new Glass.GlassButton();
            this.glassButton3 = new Glass.GlassButton();
            this.glassButton4 = new Glass.GlassButton();
            this.glassButton5 = new Glass.GlassButton();
            this.glassButton6 = new Glass.GlassButton();
            this.glassButton7 = new Glass.GlassButton();
            this.glassButton8 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // glassButton1
            // 
            this.glassButton1.BackColor = Color.WhiteSmoke;
            this.glassButton1.Cursor = Cursors.Hand;
            this.glassButton1.ForeColor = Color.Black;
            this.glassButton1.GlowColor = Color.DarkOrange;
            this.glassButton1.InnerBorderColor = Color.White;
            this.glassButton1.Location = new Point(167, 55);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = Color.Black;
            this.glassButton1.ShineColor = Color.DarkGray;
            this.glassButton1.Size = new Size(101, 23);
            this.glassButton1.TabIndex = 39;
            this.glassButton1.Text = "商品消费统计";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            // 
            // glassButton2
            // 
            this.glassButton2.BackColor = Color.WhiteSmoke;
            this.glassButton2.Cursor = Cursors.Hand;
            this.glassButton2.ForeColor = Color.Black;
            this.glassButton2.GlowColor = Color.DarkOrange;
            this.glassButton2.InnerBorderColor = Color.White;
            this.glassButton2.Location = new Point(18, 55);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = Color.Black;
            this.glassButton2.ShineColor = Color.DarkGray;
            this.glassButton2.Size = new Size(101, 23);
            this.glassButton2.TabIndex = 40;
            this.glassButton2.Text = "会员充值统计";
            this.glassButton2.Click += new EventHandler(this.glassButton2_Click);
            // 
            // glassButton3
            // 
            this.glassButton3.BackColor = Color.WhiteSmoke;
            this.glassButton3.Cursor = Cursors.Hand;
            this.glassButton3.ForeColor = Color.Black;
            this.glassButton3.GlowColor = Color.DarkOrange;
            this.glassButton3.InnerBorderColor = Color.White;
            this.glassButton3.Location = new Point(18, 16);
            this.glassButton3.Name = "glassButton3";
            this.glassButton3.OuterBorderColor = Color.Black;
            this.glassButton3.ShineColor = Color.DarkGray;
            this.glassButton3.Size = new Size(101, 23);
            this.glassButton3.TabIndex = 41;
            this.glassButton3.Text = "会员消费统统计";
            this.glassButton3.Click += new EventHandler(this.glassButton3_Click);
            // 
            // glassButton4
            // 
            this.glassButton4.BackColor = Color.WhiteSmoke;
            this.glassButton4.Cursor = Cursors.Hand;
            this.glassButton4.ForeColor = Color.Black;
            this.glassButton4.GlowColor = Color.DarkOrange;
            this.glassButton4.InnerBorderColor = Color.White;
            this.glassButton4.Location = new Point(167, 16);
            this.glassButton4.Name = "glassButton4";
            this.glassButton4.OuterBorderColor = Color.Black;
            this.glassButton4.ShineColor = Color.DarkGray;
            this.glassButton4.Size = new Size(101, 23);
            this.glassButton4.TabIndex = 42;
            this.glassButton4.Text = "会员情况统计";
            this.glassButton4.Click += new EventHandler(this.glassButton4_Click);
            // 
            // glassButton5
            // 
            this.glassButton5.BackColor = Color.WhiteSmoke;
            this.glassButton5.Cursor = Cursors.Hand;
            this.glassButton5.ForeColor = Color.Black;
            this.glassButton5.GlowColor = Color.DarkOrange;
            this.glassButton5.InnerBorderColor = Color.White;
            this.glassButton5.Location = new Point(167, 95);
            this.glassButton5.Name = "glassButton5";
            this.glassButton5.OuterBorderColor = Color.Black;
            this.glassButton5.ShineColor = Color.DarkGray;
            this.glassButton5.Size = new Size(101, 23);
            this.glassButton5.TabIndex = 46;
            this.glassButton5.Text = "员工情况统计";
            this.glassButton5.Click += new EventHandler(this.glassButton5_Click);
            // 
            // glassButton6
            // 
            this.glassButton6.BackColor = Color.WhiteSmoke;
            this.glassButton6.Cursor = Cursors.Hand;
            this.glassButton6.ForeColor = Color.Black;
            this.glassButton6.GlowColor = Color.DarkOrange;
            this.glassButton6.InnerBorderColor = Color.White;
            this.glassButton6.Location = new Point(18, 95);
            this.glassButton6.Name = "glassButton6";
            this.glassButton6.OuterBorderColor = Color.Black;
            this.glassButton6.ShineColor = Color.DarkGray;
            this.glassButton6.Size = new Size(101, 23);
            this.glassButton6.TabIndex = 45;
            this.glassButton6.Text = "库存商品统计";
            this.glassButton6.Click += new EventHandler(this.glassButton6_Click);
            // 
            // glassButton7
            // 
            this.glassButton7.BackColor = Color.WhiteSmoke;
            this.glassButton7.Cursor = Cursors.Hand;
            this.glassButton7.ForeColor = Color.Black;
            this.glassButton7.GlowColor = Color.DarkOrange;
            this.glassButton7.InnerBorderColor = Color.White;
            this.glassButton7.Location = new Point(18, 136);
            this.glassButton7.Name = "glassButton7";
            this.glassButton7.OuterBorderColor = Color.Black;
            this.glassButton7.ShineColor = Color.DarkGray;
            this.glassButton7.Size = new Size(101, 23);
            this.glassButton7.TabIndex = 44;
            this.glassButton7.Text = "综 合 统 计";
            this.glassButton7.Click += new EventHandler(this.glassButton7_Click);
            // 
            // glassButton8
            // 
            this.glassButton8.BackColor = Color.WhiteSmoke;
            this.glassButton8.Cursor = Cursors.Hand;
            this.glassButton8.ForeColor = Color.Black;
            this.glassButton8.GlowColor = Color.DarkOrange;
            this.glassButton8.InnerBorderColor = Color.White;
            this.glassButton8.Location = new Point(167, 135);
            this.glassButton8.Name = "glassButton8";
            this.glassButton8.OuterBorderColor = Color.Black;
            this.glassButton8.ShineColor = Color.DarkGray;
            this.glassButton8.Size = new Size(101, 23);
            this.glassButton8.TabIndex = 43;
            this.glassButton8.Text = "兑换商品统计";
            this.glassButton8.Click += new EventHandler(this.glassButton8_Click);
            // 
            // SalesReportPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.glassButton5);
            this.Controls.Add(this.glassButton6);
            this.Controls.Add(this.glassButton7);
            this.Controls.Add(this.glassButton8);
            this.Controls.Add(this.glassButton4);
            this.Controls.Add(this.glassButton3);
            this.Controls.Add(this.glassButton2);
            this.Controls.Add(this.glassButton1);
            this.Name = "SalesReportPanel";
            this.Size = new Size(287, 173);
            this.ResumeLayout(false);
        }
    }
}

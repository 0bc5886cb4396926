namespace Marquee
{
    partial class Marquee
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblDisp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblDisp
            // 
            this.lblDisp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDisp.AutoSize = true;
            this.lblDisp.Location = new System.Drawing.Point(66, 14);
            this.lblDisp.Name = "lblDisp";
            this.lblDisp.Size = new System.Drawing.Size(0, 12);
            this.lblDisp.TabIndex = 0;
            this.Controls.Add(this.lblDisp);
            // 
            // Marquee
            // 
            this.Name = "Marquee";
            this.Size = new System.Drawing.Size(267, 54);
            this.Load += new System.EventHandler(this.Marquee_Load);
            this.FontChanged += new System.EventHandler(this.Marquee_FontChanged);
            this.Resize += new System.EventHandler(this.Marquee_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblDisp;



    }
}

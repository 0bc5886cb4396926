partial class SettingsHost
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

    #region 组件设计器生成的代码

    /// <summary> 
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.glassButton5 = new Glass.GlassButton();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.glassButton1 = new Glass.GlassButton();
        this.glassButton2 = new Glass.GlassButton();
        this.glassButton4 = new Glass.GlassButton();
        this.glassButton3 = new Glass.GlassButton();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer1
        // 
        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainer1.IsSplitterFixed = true;
        this.splitContainer1.Location = new System.Drawing.Point(0, 0);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.glassButton5);
        this.splitContainer1.Panel1.Controls.Add(this.splitter1);
        this.splitContainer1.Panel1.Controls.Add(this.glassButton1);
        this.splitContainer1.Panel1.Controls.Add(this.glassButton2);
        this.splitContainer1.Panel1.Controls.Add(this.glassButton4);
        this.splitContainer1.Panel1.Controls.Add(this.glassButton3);
        this.splitContainer1.Size = new System.Drawing.Size(531, 367);
        this.splitContainer1.SplitterDistance = 110;
        this.splitContainer1.TabIndex = 0;
        // 
        // glassButton5
        // 
        this.glassButton5.BackColor = System.Drawing.Color.WhiteSmoke;
        this.glassButton5.Cursor = System.Windows.Forms.Cursors.Hand;
        this.glassButton5.ForeColor = System.Drawing.Color.Black;
        this.glassButton5.GlowColor = System.Drawing.Color.DarkOrange;
        this.glassButton5.InnerBorderColor = System.Drawing.Color.White;
        this.glassButton5.Location = new System.Drawing.Point(11, 230);
        this.glassButton5.Name = "glassButton5";
        this.glassButton5.OuterBorderColor = System.Drawing.Color.Black;
        this.glassButton5.ShineColor = System.Drawing.Color.DarkGray;
        this.glassButton5.Size = new System.Drawing.Size(87, 23);
        this.glassButton5.TabIndex = 36;
        this.glassButton5.Text = "员工设置";
        this.glassButton5.Click += new System.EventHandler(this.glassButton5_Click);
        // 
        // splitter1
        // 
        this.splitter1.BackColor = System.Drawing.Color.Khaki;
        this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
        this.splitter1.Location = new System.Drawing.Point(109, 0);
        this.splitter1.MinExtra = 1;
        this.splitter1.MinSize = 1;
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new System.Drawing.Size(1, 367);
        this.splitter1.TabIndex = 8;
        this.splitter1.TabStop = false;
        // 
        // glassButton1
        // 
        this.glassButton1.BackColor = System.Drawing.Color.WhiteSmoke;
        this.glassButton1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.glassButton1.ForeColor = System.Drawing.Color.Black;
        this.glassButton1.GlowColor = System.Drawing.Color.DarkOrange;
        this.glassButton1.InnerBorderColor = System.Drawing.Color.White;
        this.glassButton1.Location = new System.Drawing.Point(11, 67);
        this.glassButton1.Name = "glassButton1";
        this.glassButton1.OuterBorderColor = System.Drawing.Color.Black;
        this.glassButton1.ShineColor = System.Drawing.Color.DarkGray;
        this.glassButton1.Size = new System.Drawing.Size(87, 23);
        this.glassButton1.TabIndex = 32;
        this.glassButton1.Text = "会员卡设置";
        this.glassButton1.Click += new System.EventHandler(this.glassButton1_Click);
        // 
        // glassButton2
        // 
        this.glassButton2.BackColor = System.Drawing.Color.WhiteSmoke;
        this.glassButton2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.glassButton2.ForeColor = System.Drawing.Color.Black;
        this.glassButton2.GlowColor = System.Drawing.Color.DarkOrange;
        this.glassButton2.InnerBorderColor = System.Drawing.Color.White;
        this.glassButton2.Location = new System.Drawing.Point(11, 109);
        this.glassButton2.Name = "glassButton2";
        this.glassButton2.OuterBorderColor = System.Drawing.Color.Black;
        this.glassButton2.ShineColor = System.Drawing.Color.DarkGray;
        this.glassButton2.Size = new System.Drawing.Size(87, 23);
        this.glassButton2.TabIndex = 33;
        this.glassButton2.Text = "商品设置";
        this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
        // 
        // glassButton4
        // 
        this.glassButton4.BackColor = System.Drawing.Color.WhiteSmoke;
        this.glassButton4.Cursor = System.Windows.Forms.Cursors.Hand;
        this.glassButton4.ForeColor = System.Drawing.Color.Black;
        this.glassButton4.GlowColor = System.Drawing.Color.DarkOrange;
        this.glassButton4.InnerBorderColor = System.Drawing.Color.White;
        this.glassButton4.Location = new System.Drawing.Point(11, 192);
        this.glassButton4.Name = "glassButton4";
        this.glassButton4.OuterBorderColor = System.Drawing.Color.Black;
        this.glassButton4.ShineColor = System.Drawing.Color.DarkGray;
        this.glassButton4.Size = new System.Drawing.Size(87, 23);
        this.glassButton4.TabIndex = 35;
        this.glassButton4.Text = "其它设置";
        this.glassButton4.Click += new System.EventHandler(this.glassButton4_Click);
        // 
        // glassButton3
        // 
        this.glassButton3.BackColor = System.Drawing.Color.WhiteSmoke;
        this.glassButton3.Cursor = System.Windows.Forms.Cursors.Hand;
        this.glassButton3.ForeColor = System.Drawing.Color.Black;
        this.glassButton3.GlowColor = System.Drawing.Color.DarkOrange;
        this.glassButton3.InnerBorderColor = System.Drawing.Color.White;
        this.glassButton3.Location = new System.Drawing.Point(11, 151);
        this.glassButton3.Name = "glassButton3";
        this.glassButton3.OuterBorderColor = System.Drawing.Color.Black;
        this.glassButton3.ShineColor = System.Drawing.Color.DarkGray;
        this.glassButton3.Size = new System.Drawing.Size(87, 23);
        this.glassButton3.TabIndex = 34;
        this.glassButton3.Text = "积分设置";
        this.glassButton3.Click += new System.EventHandler(this.glassButton3_Click);
        // 
        // SettingsHost
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.splitContainer1);
        this.Name = "SettingsHost";
        this.Size = new System.Drawing.Size(531, 367);
        this.Load += new System.EventHandler(this.SettingsHost_Load);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Splitter splitter1;
    private Glass.GlassButton glassButton5;
    private Glass.GlassButton glassButton1;
    private Glass.GlassButton glassButton2;
    private Glass.GlassButton glassButton4;
    private Glass.GlassButton glassButton3;
}

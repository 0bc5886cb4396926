namespace mrmf.SPSZMK
{
    partial class DxZKouSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.numberTextBox1 = new NumericControls.NumberTextBox();
            this.numberTextBox2 = new NumericControls.NumberTextBox();
            this.glassButton3 = new Glass.GlassButton();
            this.glassButton2 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "预售单价：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(119, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "单项折扣：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(47, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "单项售价：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(12, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(263, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "用户可以输入单项售价，系统自动计算单项折扣.";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(49, 44);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(78, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // numberTextBox1
            // 
            this.numberTextBox1.Isnull = true;
            this.numberTextBox1.Location = new System.Drawing.Point(112, 107);
            this.numberTextBox1.MaxValue = long.MaxValue;
            this.numberTextBox1.MinValue = long.MinValue;
            this.numberTextBox1.Name = "numberTextBox1";
            this.numberTextBox1.NumberType = NumericControls.NumberTypes.Decimal;
            this.numberTextBox1.Precision = 2;
            this.numberTextBox1.Size = new System.Drawing.Size(104, 21);
            this.numberTextBox1.TabIndex = 8;
            this.numberTextBox1.Text = "0";
            this.numberTextBox1.TextChanged += new System.EventHandler(this.numberTextBox1_TextChanged);
            this.numberTextBox1.Enter += new System.EventHandler(this.numberTextBox1_Enter);
            // 
            // numberTextBox2
            // 
            this.numberTextBox2.Isnull = true;
            this.numberTextBox2.Location = new System.Drawing.Point(112, 138);
            this.numberTextBox2.MaxValue = long.MaxValue;
            this.numberTextBox2.MinValue = long.MinValue;
            this.numberTextBox2.Name = "numberTextBox2";
            this.numberTextBox2.NumberType = NumericControls.NumberTypes.Decimal;
            this.numberTextBox2.Precision = 2;
            this.numberTextBox2.Size = new System.Drawing.Size(104, 21);
            this.numberTextBox2.TabIndex = 9;
            this.numberTextBox2.Text = "0";
            this.numberTextBox2.TextChanged += new System.EventHandler(this.numberTextBox2_TextChanged);
            this.numberTextBox2.Enter += new System.EventHandler(this.numberTextBox2_Enter);
            // 
            // glassButton3
            // 
            this.glassButton3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton3.ForeColor = System.Drawing.Color.Black;
            this.glassButton3.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton3.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton3.Location = new System.Drawing.Point(148, 180);
            this.glassButton3.Name = "glassButton3";
            this.glassButton3.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton3.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton3.Size = new System.Drawing.Size(68, 31);
            this.glassButton3.TabIndex = 35;
            this.glassButton3.Text = "退出";
            this.glassButton3.Click += new System.EventHandler(this.glassButton3_Click);
            // 
            // glassButton2
            // 
            this.glassButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton2.ForeColor = System.Drawing.Color.Black;
            this.glassButton2.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton2.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton2.Location = new System.Drawing.Point(49, 180);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton2.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton2.Size = new System.Drawing.Size(68, 31);
            this.glassButton2.TabIndex = 34;
            this.glassButton2.Text = "保存";
            this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
            // 
            // DxZKouSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 246, 230);
            this.ClientSize = new System.Drawing.Size(275, 235);
            this.Controls.Add(this.glassButton3);
            this.Controls.Add(this.glassButton2);
            this.Controls.Add(this.numberTextBox2);
            this.Controls.Add(this.numberTextBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DxZKouSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "单项折扣";
            this.Load += new System.EventHandler(this.DxZKouSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox1;
        private NumericControls.NumberTextBox numberTextBox1;
        private NumericControls.NumberTextBox numberTextBox2;
        private Glass.GlassButton glassButton3;
        private Glass.GlassButton glassButton2;
    }
}

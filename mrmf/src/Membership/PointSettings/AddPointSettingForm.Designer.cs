namespace Membership.PointSettings
{
    partial class AddPointSettingForm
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
            this.label2 = new System.Windows.Forms.Label();
            this.textBox3 = new NumericControls.NumberTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.glassButton2 = new Glass.GlassButton();
            this.glassButton1 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(138, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 46;
            this.label2.Text = "元积一分";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Window;
            this.textBox3.Isnull = false;
            this.textBox3.Location = new System.Drawing.Point(70, 14);
            this.textBox3.MaxValue = long.MaxValue;
            this.textBox3.MinValue = long.MinValue;
            this.textBox3.Name = "textBox3";
            this.textBox3.NumberType = NumericControls.NumberTypes.Decimal;
            this.textBox3.Precision = 2;
            this.textBox3.Size = new System.Drawing.Size(68, 21);
            this.textBox3.TabIndex = 45;
            this.textBox3.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 44;
            this.label1.Text = "消费";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(53, 49);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(120, 16);
            this.checkBox1.TabIndex = 47;
            this.checkBox1.Text = "消费时默认的积分";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // glassButton2
            // 
            this.glassButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton2.ForeColor = System.Drawing.Color.Black;
            this.glassButton2.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton2.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton2.Location = new System.Drawing.Point(115, 78);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton2.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton2.Size = new System.Drawing.Size(70, 23);
            this.glassButton2.TabIndex = 49;
            this.glassButton2.Text = "取消";
            this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
            // 
            // glassButton1
            // 
            this.glassButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton1.ForeColor = System.Drawing.Color.Black;
            this.glassButton1.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton1.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton1.Location = new System.Drawing.Point(33, 78);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton1.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton1.Size = new System.Drawing.Size(70, 23);
            this.glassButton1.TabIndex = 48;
            this.glassButton1.Text = "确定";
            this.glassButton1.Click += new System.EventHandler(this.glassButton1_Click);
            // 
            // AddPointSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 246, 230);
            this.ClientSize = new System.Drawing.Size(215, 119);
            this.Controls.Add(this.glassButton2);
            this.Controls.Add(this.glassButton1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddPointSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入金额";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private NumericControls.NumberTextBox textBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
    }
}

namespace Membership.PointSettings
{
    partial class PointSettingsForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.glassButton2 = new Glass.GlassButton();
            this.glassButton1 = new Glass.GlassButton();
            this.glassButton3 = new Glass.GlassButton();
            this.dataGridView1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.默认积分 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // glassButton2
            // 
            this.glassButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton2.ForeColor = System.Drawing.Color.Black;
            this.glassButton2.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton2.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton2.Location = new System.Drawing.Point(80, 12);
            this.glassButton2.Name = "glassButton2";
            this.glassButton2.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton2.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton2.Size = new System.Drawing.Size(70, 23);
            this.glassButton2.TabIndex = 39;
            this.glassButton2.Text = "删除";
            this.glassButton2.Click += new System.EventHandler(this.glassButton2_Click);
            // 
            // glassButton1
            // 
            this.glassButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton1.ForeColor = System.Drawing.Color.Black;
            this.glassButton1.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton1.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton1.Location = new System.Drawing.Point(8, 12);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton1.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton1.Size = new System.Drawing.Size(70, 23);
            this.glassButton1.TabIndex = 38;
            this.glassButton1.Text = "增加";
            this.glassButton1.Click += new System.EventHandler(this.glassButton1_Click);
            // 
            // glassButton3
            // 
            this.glassButton3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.glassButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.glassButton3.ForeColor = System.Drawing.Color.Black;
            this.glassButton3.GlowColor = System.Drawing.Color.DarkOrange;
            this.glassButton3.InnerBorderColor = System.Drawing.Color.White;
            this.glassButton3.Location = new System.Drawing.Point(153, 12);
            this.glassButton3.Name = "glassButton3";
            this.glassButton3.OuterBorderColor = System.Drawing.Color.Black;
            this.glassButton3.ShineColor = System.Drawing.Color.DarkGray;
            this.glassButton3.Size = new System.Drawing.Size(70, 23);
            this.glassButton3.TabIndex = 39;
            this.glassButton3.Text = "退出";
            this.glassButton3.Click += new System.EventHandler(this.glassButton3_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.默认积分,
            this.xh,
            this.Column2});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridView1.Location = new System.Drawing.Point(5, 48);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 18;
            this.dataGridView1.RowTemplate.Height = 20;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(381, 175);
            this.dataGridView1.TabIndex = 40;
            // 
            // 默认积分
            // 
            this.默认积分.DataPropertyName = "默认积分";
            this.默认积分.FalseValue = "false";
            this.默认积分.FillWeight = 40.60914F;
            this.默认积分.HeaderText = "默认积分";
            this.默认积分.Name = "默认积分";
            this.默认积分.ReadOnly = true;
            this.默认积分.TrueValue = "true";
            // 
            // xh
            // 
            this.xh.DataPropertyName = "序号";
            this.xh.HeaderText = "Column1";
            this.xh.Name = "xh";
            this.xh.Visible = false;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "消费多少元积一分";
            this.Column2.FillWeight = 159.3909F;
            this.Column2.HeaderText = "消费多少元积一分";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "消费多少元积一分";
            this.dataGridViewTextBoxColumn1.FillWeight = 118.7817F;
            this.dataGridViewTextBoxColumn1.HeaderText = "消费多少元积一分";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 189;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "消费多少元积一分";
            this.dataGridViewTextBoxColumn2.FillWeight = 159.3909F;
            this.dataGridViewTextBoxColumn2.HeaderText = "消费多少元积一分";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 302;
            // 
            // PointSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 246, 230);
            this.ClientSize = new System.Drawing.Size(391, 227);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.glassButton3);
            this.Controls.Add(this.glassButton2);
            this.Controls.Add(this.glassButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PointSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消费积分";
            this.Load += new System.EventHandler(this.PointSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton3;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 默认积分;
        private System.Windows.Forms.DataGridViewTextBoxColumn xh;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}

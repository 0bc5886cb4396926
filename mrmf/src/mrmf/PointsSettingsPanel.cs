/*
 * Edits the point settings under section JenFenXinxi of SGJXCPOS.ini through INIClass. Load fills
 * each control from one key, and save writes each one back. Check boxes are stored as "true" or
 * "false" and read back as checked only for the exact text "true".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mrmf
{
    /// <summary>
    /// 积分设置：读写 SGJXCPOS.ini 的 [JenFenXinxi]（PointCalculator 所读的各键）；“消费积分”打开积分规则。
    /// </summary>
    public class PointsSettingsPanel : UserControl
    {
        private CheckBox checkBox1;
        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        private NumericControls.NumberTextBox numberTextBox1;
        private CheckBox checkBox2;
        private NumericControls.NumberTextBox numberTextBox2;
        private CheckBox checkBox3;
        private NumericControls.NumberTextBox numberTextBox3;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        INIClass ini = new INIClass();
        public PointsSettingsPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            checkBox1 = new CheckBox();
            label1 = new Label();
            comboBox1 = new ComboBox();
            label2 = new Label();
            numberTextBox1 = new NumericControls.NumberTextBox();
            checkBox2 = new CheckBox();
            numberTextBox2 = new NumericControls.NumberTextBox();
            checkBox3 = new CheckBox();
            numberTextBox3 = new NumericControls.NumberTextBox();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(20, 20);
            checkBox1.Name = "checkBox1";
            checkBox1.TabIndex = 0;
            checkBox1.Text = "启用普通积分";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(38, 50);
            label1.Name = "label1";
            label1.Text = "积分的付款方式：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.AddRange(new object[] {
            "卡内余额",
            "现金",
            "计次"});
            comboBox1.Location = new Point(150, 46);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(100, 20);
            comboBox1.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(38, 80);
            label2.Name = "label2";
            label2.Text = "累计消费达到(元)：";
            // 
            // numberTextBox1
            // 
            numberTextBox1.Isnull = false;
            numberTextBox1.Location = new Point(150, 76);
            numberTextBox1.MinValue = 0;
            numberTextBox1.Name = "numberTextBox1";
            numberTextBox1.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox1.Precision = 2;
            numberTextBox1.Size = new Size(100, 21);
            numberTextBox1.TabIndex = 4;
            numberTextBox1.Text = "0";
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(20, 115);
            checkBox2.Name = "checkBox2";
            checkBox2.TabIndex = 5;
            checkBox2.Text = "被介绍会员每得多少分奖励介绍人一分：";
            // 
            // numberTextBox2
            // 
            numberTextBox2.Isnull = false;
            numberTextBox2.Location = new Point(265, 112);
            numberTextBox2.MinValue = 0;
            numberTextBox2.Name = "numberTextBox2";
            numberTextBox2.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox2.Precision = 2;
            numberTextBox2.Size = new Size(60, 21);
            numberTextBox2.TabIndex = 6;
            numberTextBox2.Text = "0";
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Location = new Point(20, 150);
            checkBox3.Name = "checkBox3";
            checkBox3.TabIndex = 8;
            checkBox3.Text = "介绍新会员入会，介绍人得积分：";
            // 
            // numberTextBox3
            // 
            numberTextBox3.Isnull = false;
            numberTextBox3.Location = new Point(265, 147);
            numberTextBox3.MinValue = 0;
            numberTextBox3.Name = "numberTextBox3";
            numberTextBox3.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox3.Precision = 2;
            numberTextBox3.Size = new Size(60, 21);
            numberTextBox3.TabIndex = 9;
            numberTextBox3.Text = "0";
            // 
            // glassButton1
            // 
            AnNiu.SheZhi(glassButton1, "glassButton1", "保存", new Point(40, 190), 11, glassButton1_Click);
            // 
            // glassButton2
            // 
            AnNiu.SheZhi(glassButton2, "glassButton2", "消费积分", new Point(150, 190), 12, glassButton2_Click);
            // 
            // PointsSettingsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.Controls.Add(checkBox1);
            this.Controls.Add(label1);
            this.Controls.Add(comboBox1);
            this.Controls.Add(label2);
            this.Controls.Add(numberTextBox1);
            this.Controls.Add(checkBox2);
            this.Controls.Add(numberTextBox2);
            this.Controls.Add(checkBox3);
            this.Controls.Add(numberTextBox3);
            this.Controls.Add(glassButton1);
            this.Controls.Add(glassButton2);
            this.Name = "PointsSettingsPanel";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(PointsSettingsPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void PointsSettingsPanel_Load(object sender, EventArgs e)
        {
            checkBox1.Checked = ini.IniReadValue("JenFenXinxi", "putongJifen") == "true";
            // The list is drop-down only, so only a stored value equal to one of its three items
            // can appear as selected.
            comboBox1.SelectedItem = ini.IniReadValue("JenFenXinxi", "chuzhiguice");
            numberTextBox1.Text = ini.IniReadValue("JenFenXinxi", "leijijine");
            checkBox2.Checked = ini.IniReadValue("JenFenXinxi", "jieshaoyibool") == "true";
            numberTextBox2.Text = ini.IniReadValue("JenFenXinxi", "jieshaoyi");
            checkBox3.Checked = ini.IniReadValue("JenFenXinxi", "jieshaoerbool") == "true";
            numberTextBox3.Text = ini.IniReadValue("JenFenXinxi", "jieshaoer");
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Each call reads and rewrites the whole file, so saving means seven rewrites;
            // existing keys keep their place.
            ini.IniWriteValue("JenFenXinxi", "putongJifen", checkBox1.Checked ? "true" : "false");
            // With nothing selected, Text is empty, so an empty value is written.
            ini.IniWriteValue("JenFenXinxi", "chuzhiguice", comboBox1.Text);
            ini.IniWriteValue("JenFenXinxi", "leijijine", numberTextBox1.Text);
            ini.IniWriteValue("JenFenXinxi", "jieshaoyibool", checkBox2.Checked ? "true" : "false");
            ini.IniWriteValue("JenFenXinxi", "jieshaoyi", numberTextBox2.Text);
            ini.IniWriteValue("JenFenXinxi", "jieshaoerbool", checkBox3.Checked ? "true" : "false");
            ini.IniWriteValue("JenFenXinxi", "jieshaoer", numberTextBox3.Text);
            MessageBox.Show("保存成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            // The rules form opens modally and is disposed when it closes, because of using;
            // nothing here reloads after it closes.
            using (Membership.PointSettings.PointSettingsForm jf = new Membership.PointSettings.PointSettingsForm()) jf.ShowDialog();
        }
    }
}

/*
 * Edits the print settings kept under section SET of SetPrint.ini beside the executable. On load
 * it lists the installed printers and fills each control from one key. The save button writes
 * every control back, one key per call, and then confirms.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace mrmf
{
    /// <summary>
    /// 其它设置：读写 SetPrint.ini 的 [SET]（PrintClass 所读的打印设置）。
    /// </summary>
    public class OtherSettingsPanel : UserControl
    {
        private CheckBox checkBox1;
        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        private NumericControls.NumberTextBox numberTextBox1;
        private Label label3;
        private TextBox textBox1;
        private Label label4;
        private TextBox textBox2;
        private Label label5;
        private TextBox textBox3;
        private Label label6;
        private TextBox textBox4;
        private Glass.GlassButton glassButton1;
        SGSQLDB.IniClass ini = new SGSQLDB.IniClass();
        public OtherSettingsPanel()
        {
            InitializeComponent();
            // The file path is set here, before Load runs, so the reads in OtherSettingsPanel_Load
            // use it.
            ini.INIClass(Path.GetDirectoryName(Application.ExecutablePath) + "/SetPrint.ini");
        }

        private void InitializeComponent()
        {
            checkBox1 = new CheckBox();
            label1 = new Label();
            comboBox1 = new ComboBox();
            label2 = new Label();
            numberTextBox1 = new NumericControls.NumberTextBox();
            label3 = new Label();
            textBox1 = new TextBox();
            label4 = new Label();
            textBox2 = new TextBox();
            label5 = new Label();
            textBox3 = new TextBox();
            label6 = new Label();
            textBox4 = new TextBox();
            glassButton1 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(20, 20);
            checkBox1.Name = "checkBox1";
            checkBox1.TabIndex = 0;
            checkBox1.Text = "打印小票";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 50);
            label1.Name = "label1";
            label1.Text = "打印机：";
            // 
            // comboBox1
            // 
            comboBox1.Location = new Point(90, 46);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(200, 20);
            comboBox1.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 80);
            label2.Name = "label2";
            label2.Text = "打印份数：";
            // 
            // numberTextBox1
            // 
            numberTextBox1.Isnull = false;
            numberTextBox1.Location = new Point(90, 76);
            numberTextBox1.MinValue = 0;
            numberTextBox1.Name = "numberTextBox1";
            numberTextBox1.Size = new Size(60, 21);
            numberTextBox1.TabIndex = 4;
            numberTextBox1.Text = "1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(20, 110);
            label3.Name = "label3";
            label3.Text = "标题一：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(90, 106);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(200, 21);
            textBox1.TabIndex = 6;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(20, 140);
            label4.Name = "label4";
            label4.Text = "标题二：";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(90, 136);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(200, 21);
            textBox2.TabIndex = 8;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(20, 170);
            label5.Name = "label5";
            label5.Text = "注脚一：";
            // 
            // textBox3
            // 
            textBox3.Location = new Point(90, 166);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(200, 21);
            textBox3.TabIndex = 10;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(20, 200);
            label6.Name = "label6";
            label6.Text = "注脚二：";
            // 
            // textBox4
            // 
            textBox4.Location = new Point(90, 196);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(200, 21);
            textBox4.TabIndex = 12;
            // 
            // glassButton1
            // 
            AnNiu.SheZhi(glassButton1, "glassButton1", "保存", new Point(90, 235), 13, glassButton1_Click);
            // 
            // OtherSettingsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.Controls.Add(checkBox1);
            this.Controls.Add(label1);
            this.Controls.Add(comboBox1);
            this.Controls.Add(label2);
            this.Controls.Add(numberTextBox1);
            this.Controls.Add(label3);
            this.Controls.Add(textBox1);
            this.Controls.Add(label4);
            this.Controls.Add(textBox2);
            this.Controls.Add(label5);
            this.Controls.Add(textBox3);
            this.Controls.Add(label6);
            this.Controls.Add(textBox4);
            this.Controls.Add(glassButton1);
            this.Name = "OtherSettingsPanel";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(OtherSettingsPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void OtherSettingsPanel_Load(object sender, EventArgs e)
        {
            // Printers are added before the stored name is put into Text. The combo box keeps its
            // default editable style, so a saved name that is missing from the list still shows.
            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                comboBox1.Items.Add(p);
            }
            // Only the exact text "true" checks the box; a missing key or any other value leaves
            // it unchecked.
            checkBox1.Checked = ini.IniReadValue("SET", "ShiF") == "true";
            comboBox1.Text = ini.IniReadValue("SET", "PrintJ");
            numberTextBox1.Text = ini.IniReadValue("SET", "jifen");
            textBox1.Text = ini.IniReadValue("SET", "Biaotiy");
            textBox2.Text = ini.IniReadValue("SET", "Biaotie");
            textBox3.Text = ini.IniReadValue("SET", "Zhujiaoy");
            textBox4.Text = ini.IniReadValue("SET", "Zhujiaoe");
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            ini.IniWriteValue("SET", "ShiF", checkBox1.Checked ? "true" : "false");
            ini.IniWriteValue("SET", "PrintJ", comboBox1.Text);
            // The copy count is stored under key jifen.
            ini.IniWriteValue("SET", "jifen", numberTextBox1.Text);
            ini.IniWriteValue("SET", "Biaotiy", textBox1.Text);
            ini.IniWriteValue("SET", "Biaotie", textBox2.Text);
            ini.IniWriteValue("SET", "Zhujiaoy", textBox3.Text);
            ini.IniWriteValue("SET", "Zhujiaoe", textBox4.Text);
            MessageBox.Show("保存成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

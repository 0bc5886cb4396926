/*
 * Modal dialog that creates or edits one 预约管理 row. Before showing it, the caller sets addvsup
 * (true means edit) and weiyizi (the 编号 key). The constructor fills the employee list from
 * YuanGong, and Load copies an existing row into the controls when editing. Save joins the date
 * and time pickers into one timestamp, runs an insert or update, sets biaoshi on success so the
 * caller knows to refresh, and always closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace mrmf.YuYueTiXing
{
    public class AppointmentEditor : Form
    {
        private Label label1;
        private DateTimePicker dateTimePicker2;
        private Label label2;
        private ComboBox comboBox1;
        private Label label3;
        private TextBox textBox1;
        private Label label4;
        private ComboBox comboBox2;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton1;
        private DateTimePicker dateTimePicker1;
        SqlDB DB = new SqlDB();
        public bool addvsup = false;
        public bool biaoshi = false;
        public string weiyizi = "";
        private IContainer components = null;
        public AppointmentEditor()
        {
            InitializeComponent();
            // Both pickers start at the current moment, replacing the fixed designer value.
            dateTimePicker1.Value = DateTime.Now;
            dateTimePicker2.Value = DateTime.Now;
            yg();
        }
        private void yg()
        {
            string sql = " select 序号,员工姓名 from YuanGong";
            DataSet dsjl = DB.GetDataSet(sql);
            // With no employees the combo stays unbound, so SelectedValue is null and the save
            // writes SQL null for 预约员工.
            if (dsjl.Tables[0].Rows.Count > 0)
            {
                comboBox1.DataSource = dsjl.Tables[0];
                comboBox1.DisplayMember = "员工姓名";
                comboBox1.ValueMember = "序号";
            }
        }

        private void AppointmentEditor_Load(object sender, EventArgs e)
        {
            // The default status is set first, so an edit then overwrites it with the stored
            // value.
            comboBox2.Text = "未接待";
            if (addvsup)
            {
                if (weiyizi!="")
                {
                    DataSet dsu = DB.GetDataSet("select * from 预约管理 where 编号='" + weiyizi.ToString().Trim().Replace("'", "''") + "'");
                    // The stored 预约时间 feeds both pickers; one displays only its date and the other
                    // only its time of day.
                    dateTimePicker1.Value=DateTime.Parse(dsu.Tables[0].Rows[0]["预约时间"].ToString().Trim());
                    dateTimePicker2.Value=DateTime.Parse(dsu.Tables[0].Rows[0]["预约时间"].ToString().Trim());
                    textBox1.Text=dsu.Tables[0].Rows[0]["详细信息"].ToString().Trim();
                    // SelectedValue matches against ValueMember 序号, so the stored employee key
                    // selects the matching name.
                    comboBox1.SelectedValue=dsu.Tables[0].Rows[0]["预约员工"];
                    comboBox2.Text=dsu.Tables[0].Rows[0]["接待状态"].ToString().Trim();
                }
            }
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (addvsup == false)
            {
                string st = "";
                // For example, date 2011-03-08 plus time 09:53 gives 2011-03-08T09:53:00 in the
                // sortable "s" format.
                DateTime beida = dateTimePicker1.Value.Date + dateTimePicker2.Value.TimeOfDay;
                // New rows always get 未接待; the status combo is used only on update.
                st = " insert into 预约管理(预约时间,预约员工,详细信息,接待状态) values('" + beida.ToString("s") + "'," + (comboBox1.SelectedValue == null ? "null" : "'" + comboBox1.SelectedValue + "'") + ",'" + textBox1.Text.ToString().Trim().Replace("'", "''") + "','未接待')";
                if (DB.TianJia(st))
                {
                    biaoshi = true;
                    MessageBox.Show("添加成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                string st = "";
                DateTime beida = dateTimePicker1.Value.Date + dateTimePicker2.Value.TimeOfDay;
                st = "update 预约管理 set 接待状态='"+comboBox2.Text.ToString().Trim()+"',预约时间='" + beida.ToString("s") + "',预约员工=" + (comboBox1.SelectedValue == null ? "null" : "'" + comboBox1.SelectedValue + "'") + ",详细信息='" + textBox1.Text.ToString().Trim().Replace("'", "''") + "' where 编号='"+weiyizi.Replace("'", "''")+"'";
                if (DB.TianJia(st))
                {
                    biaoshi = true;
                    MessageBox.Show("修改成功！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The dialog closes even when TianJia fails; biaoshi then stays false and no message
            // is shown.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            dateTimePicker2 = new DateTimePicker();
            label2 = new Label();
            comboBox1 = new ComboBox();
            label3 = new Label();
            textBox1 = new TextBox();
            label4 = new Label();
            comboBox2 = new ComboBox();
            glassButton2 = new Glass.GlassButton();
            glassButton1 = new Glass.GlassButton();
            dateTimePicker1 = new DateTimePicker();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(14, 13);
            label1.Name = "label1";
            label1.Size = new Size(65, 12);
            label1.TabIndex = 0;
            label1.Text = "预约时间：";
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.CustomFormat = "00:00";
            dateTimePicker2.Format = DateTimePickerFormat.Time;
            dateTimePicker2.Location = new Point(165, 9);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.ShowUpDown = true;
            dateTimePicker2.Size = new Size(55, 21);
            dateTimePicker2.TabIndex = 2;
            dateTimePicker2.Value = new DateTime(2011, 3, 8, 9, 53, 0, 0);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(226, 13);
            label2.Name = "label2";
            label2.Size = new Size(65, 12);
            label2.TabIndex = 3;
            label2.Text = "预约员工：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(285, 9);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(102, 20);
            comboBox1.TabIndex = 30;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(14, 46);
            label3.Name = "label3";
            label3.Size = new Size(65, 12);
            label3.TabIndex = 31;
            label3.Text = "详细信息：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(75, 46);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(313, 124);
            textBox1.TabIndex = 32;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(14, 188);
            label4.Name = "label4";
            label4.Size = new Size(65, 12);
            label4.TabIndex = 35;
            label4.Text = "接待状态：";
            // 
            // comboBox2
            // 
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.FormattingEnabled = true;
            comboBox2.Items.AddRange(new object[] {
            "未接待",
            "已接待"});
            comboBox2.Location = new Point(75, 184);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(102, 20);
            comboBox2.TabIndex = 36;
            // 
            // glassButton2
            // 
            glassButton2.BackColor = Color.WhiteSmoke;
            glassButton2.Cursor = Cursors.Hand;
            glassButton2.ForeColor = Color.Black;
            glassButton2.GlowColor = Color.DarkOrange;
            glassButton2.InnerBorderColor = Color.White;
            glassButton2.Location = new Point(268, 183);
            glassButton2.Name = "glassButton2";
            glassButton2.OuterBorderColor = Color.Black;
            glassButton2.ShineColor = Color.DarkGray;
            glassButton2.Size = new Size(52, 23);
            glassButton2.TabIndex = 37;
            glassButton2.Text = "保存";
            glassButton2.Click += new EventHandler(glassButton2_Click);
            // 
            // glassButton1
            // 
            glassButton1.BackColor = Color.WhiteSmoke;
            glassButton1.Cursor = Cursors.Hand;
            glassButton1.ForeColor = Color.Black;
            glassButton1.GlowColor = Color.DarkOrange;
            glassButton1.InnerBorderColor = Color.White;
            glassButton1.Location = new Point(336, 183);
            glassButton1.Name = "glassButton1";
            glassButton1.OuterBorderColor = Color.Black;
            glassButton1.ShineColor = Color.DarkGray;
            glassButton1.Size = new Size(52, 23);
            glassButton1.TabIndex = 38;
            glassButton1.Text = "退出";
            glassButton1.Click += new EventHandler(glassButton1_Click);
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = "yyyy-MM-dd ";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(75, 9);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(89, 21);
            dateTimePicker1.TabIndex = 47;
            // 
            // AppointmentEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(403, 215);
            this.Controls.Add(dateTimePicker1);
            this.Controls.Add(glassButton1);
            this.Controls.Add(glassButton2);
            this.Controls.Add(comboBox2);
            this.Controls.Add(label4);
            this.Controls.Add(textBox1);
            this.Controls.Add(label3);
            this.Controls.Add(comboBox1);
            this.Controls.Add(label2);
            this.Controls.Add(dateTimePicker2);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppointmentEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "预约管理";
            this.Load += new EventHandler(AppointmentEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

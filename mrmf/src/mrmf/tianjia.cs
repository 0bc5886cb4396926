/*
 * A fixed-size dialog for one row of yuangong: the caller sets addvsupdate and Sid before showing
 * it. When editing, Load fills the name and phone boxes from that row, and 保存 writes the trimmed
 * values with the insert or update chosen by the same flag. Closing by 取消 or by the window leaves
 * ty false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace mrmf
{
    /// <summary>
    /// 添加/修改员工：addvsupdate 为 true 时添加，否则修改序号为 Sid 的员工；保存后 ty 为 true。
    /// </summary>
    public class tianjia : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        SqlDB DB = new SqlDB();
        public bool addvsupdate = false;
        public string Sid = "";
        public bool ty = false;
        public tianjia()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            label2 = new Label();
            textBox2 = new TextBox();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 20);
            label1.Name = "label1";
            label1.Text = "员工姓名：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(90, 16);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(150, 21);
            textBox1.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 52);
            label2.Name = "label2";
            label2.Text = "联系电话：";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(90, 48);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(150, 21);
            textBox2.TabIndex = 3;
            // 
            // glassButton1
            // 
            AnNiu.SheZhi(glassButton1, "glassButton1", "保存", new Point(50, 85), 4, glassButton1_Click);
            // 
            // glassButton2
            // 
            AnNiu.SheZhi(glassButton2, "glassButton2", "取消", new Point(140, 85), 5, glassButton2_Click);
            // 
            // tianjia
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.ClientSize = new Size(264, 125);
            this.Controls.Add(label1);
            this.Controls.Add(textBox1);
            this.Controls.Add(label2);
            this.Controls.Add(textBox2);
            this.Controls.Add(glassButton1);
            this.Controls.Add(glassButton2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "tianjia";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "员工信息";
            this.Load += new EventHandler(tianjia_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tianjia_Load(object sender, EventArgs e)
        {
            if (!addvsupdate)
            {
                DataRow dr = DB.GetDataSet("select 员工姓名,联系电话 from yuangong where 序号=@xh", new SqlParameter("@xh", Sid)).Tables[0].Rows[0];
                textBox1.Text = dr["员工姓名"].ToString();
                textBox2.Text = dr["联系电话"].ToString();
            }
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Only the name is required; a blank phone is saved as an empty string.
            if (textBox1.Text.Trim() == "")
            {
                MessageBox.Show("员工姓名不能为空！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string sql = addvsupdate
                ? "insert into yuangong(员工姓名,联系电话) values(@xm,@dh)"
                : "update yuangong set 员工姓名=@xm,联系电话=@dh where 序号=@xh";
            // @xh is passed in both cases, but only the update text uses it, so Sid matters only
            // when editing.
            if (DB.TianJia(sql, new SqlParameter("@xm", textBox1.Text.Trim()), new SqlParameter("@dh", textBox2.Text.Trim()), new SqlParameter("@xh", Sid)))
            {
                // When TianJia returns false the dialog stays open with ty unchanged, so the user
                // can retry or cancel.
                ty = true;
                this.Close();
            }
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

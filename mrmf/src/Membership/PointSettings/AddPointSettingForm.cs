/*
 * Dialog that adds one row to the points settings table: an amount spent per point plus a default
 * flag. At most one default row is allowed. After the dialog closes, the caller reads ShuaXin to
 * decide whether to reload its list.
 */
using System;

using System.Windows.Forms;
namespace Membership.PointSettings
{
    public partial class AddPointSettingForm : Form
    {
        DataAccess.SqlDB DB = new DataAccess.SqlDB();
        public bool ShuaXin=false;

        public AddPointSettingForm()
        {
            InitializeComponent();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            // Zero or negative amounts are rejected, and the dialog stays open for another try.
            if (Convert.ToDouble(textBox3.Text) <= 0)
            {
                MessageBox.Show("消费积分设置,应大于 0 ，请重新输入！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {

            int MoRenJFZD = 0;
            if (this.checkBox1.Checked == true)
            {
                MoRenJFZD = 1;
            }
            int dd=DB.GetFanHui("select count(默认积分) from 积分设置表 where 默认积分='True'");
            // Inserts when no default row exists yet, or when the new row is not a default. A
            // second default is refused.
            if (dd <= 0 || (dd > 0 && MoRenJFZD == 0))
            {
                string SQLstr = "insert into 积分设置表(默认积分,消费多少元积一分) values('" + MoRenJFZD + "','"
                                + this.textBox3.Text.ToString().Trim() + "')";
                
                DB.TianJia(SQLstr);
                // Set only after a successful insert. A cancelled or refused dialog leaves it
                // false.
                ShuaXin = true;
            }
            else
            {
                MessageBox.Show("默认积分不能多于一个", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Returns without closing, so the user can untick the box and confirm again.
                return;
            }

            this.Close();
            }
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

       
    }
}

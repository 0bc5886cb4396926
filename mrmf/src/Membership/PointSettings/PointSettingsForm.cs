/*
 * Shows the rows of 积分设置表 in the grid and reloads them through chushi after each delete or
 * successful add. The hidden xh column carries 序号, the key the delete uses. ShuaXin becomes true
 * only when the exit button closes the form, for the caller to read afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess;

namespace Membership.PointSettings
{
    public partial class PointSettingsForm : Form
    {
        SqlDB DB = new SqlDB();
        public bool ShuaXin = false;

        public PointSettingsForm()
        {
            InitializeComponent();
        }

        private void PointSettingsForm_Load(object sender, EventArgs e)
        {
            chushi();

        }
        private void chushi()
        {
            string yszd = " select 序号,默认积分,消费多少元积一分 from 积分设置表";
            DataSet yy = DB.GetDataSet(yszd);
            dataGridView1.DataSource = yy.Tables[0];

        }
        private void glassButton3_Click(object sender, EventArgs e)
        {
            ShuaXin = true;
            this.Close();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            // Only the first selected row is used, since MultiSelect is off; single quotes in the
            // key are doubled before it goes inside the literal.
            DB.TianJia("delete 积分设置表 where 序号='" + dataGridView1.SelectedRows[0].Cells["xh"].Value.ToString().Replace("'", "''") + "'");
            chushi();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            AddPointSettingForm add = new AddPointSettingForm();
            add.ShowDialog();
            if (add.ShuaXin)
            {
                chushi();
            }
            add.Dispose();
        }
    }
}

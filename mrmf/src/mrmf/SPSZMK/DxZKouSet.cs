/*
 * Dialog that edits the single 单项折扣 row for one Spid/ClassID pair. The caller sets KaJIbie,
 * unitPrice, Spid and ClassID before showing it. numberTextBox1 holds a ratio of at most 1 and
 * numberTextBox2 the price that results from it. Editing either box recomputes the other from the
 * unit price shown in label2, and yanzheng checks both limits. Saving replaces the row and sets
 * caobiaoshi, which the caller can read after the dialog closes.
 */
using System;
using System.Data;

using System.Windows.Forms;

namespace mrmf.SPSZMK
{
    public partial class DxZKouSet : Form
    {
        DataAccess.SqlDB DB = new DataAccess.SqlDB();
        public string KaJIbie = "";//卡别名称
        public string unitPrice = "";//单价
        public string Spid = "";//SPID
        public string ClassID = "";//CLassID
        /// <summary>
        /// Stays false unless the save completes, so the caller can tell a save from a plain close.
        /// </summary>
        public bool caobiaoshi = false;
        public DxZKouSet()
        {
            InitializeComponent();
        }

        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// The check box is ticked only if a row with biaoshi='1' exists. In that case the first
        /// row's zhekou and zhehoudanjia fill the two boxes. Setting numberTextBox1 raises its
        /// TextChanged, which computes a price that the stored price on the next line then
        /// overwrites.
        /// </summary>
        private void DxZKouSet_Load(object sender, EventArgs e)
        {
            this.checkBox1.Text = string.Format("对{0}启用单项打折", KaJIbie);
            this.label2.Text = unitPrice;
            string SQLstr = "select count(BIaoShi) from 单项折扣 where spid='" + SqlText(Spid) + "' and classID='" + SqlText(ClassID) + "' and biaoshi='1'";
            if (DB.GetFanHui(SQLstr) > 0)
            {
                this.checkBox1.Checked = true;
                SQLstr = "select zhekou,zhehoudanjia from 单项折扣 where spid='" + SqlText(Spid) + "' and classID='" + SqlText(ClassID) + "'";
                this.numberTextBox1.Text = DB.GetDataSet(SQLstr).Tables[0].Rows[0][0].ToString();

                this.numberTextBox2.Text = DB.GetDataSet(SQLstr).Tables[0].Rows[0][1].ToString();


            }
            else
                this.checkBox1.Checked = false;
            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged. Without this call, the boxes would stay enabled when the check box
            // stays unticked.
            checkBox1_CheckedChanged();
        }

        /// <summary>
        /// Runs only while the price box has focus, so values written by numberTextBox1_TextChanged
        /// do not feed back. The ratio is the price divided by the unit price, rounded to 2 places;
        /// for example, 60 / 80 gives 0.75.
        /// </summary>
        private void numberTextBox2_TextChanged(object sender, EventArgs e)
        {
            if (this.numberTextBox2.Focused && yanzheng() == true && this.numberTextBox2.Text.ToString().Trim() != "")
            {
                double _Dj = Convert.ToDouble(this.label2.Text.ToString().Trim());
                this.numberTextBox1.Text = Math.Round(Convert.ToDouble(this.numberTextBox2.Text.ToString().Trim()) / _Dj, 2).ToString();
            }
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            try
            {
                if (yanzheng() == true)
                {
                    string BiaoShi = "false";
                    if (this.checkBox1.Checked == true)
                        BiaoShi = "true";

                    string sql = "INSERT INTO [单项折扣]([SpID],[ClassID],[ZheKou],[ZheHouDanjia],[BiaoSHi]) ";
                    sql += "VALUES('" + SqlText(Spid) + "','" + SqlText(ClassID) + "','" + this.numberTextBox1.Text + "','" + this.numberTextBox2.Text + "','" + BiaoShi + "')";
                    // The delete runs before the insert, so saving again replaces the row instead
                    // of adding a second one for the same Spid/ClassID. Box values are written
                    // exactly as entered.
                    DB.TianJia(" delete 单项折扣 where SpID='" + SqlText(Spid) + "' and ClassID='" + SqlText(ClassID) + "'");//先删后添加
                    DB.TianJia(sql);
                    caobiaoshi = true;

                    this.Close();

                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString(), "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Runs unless the price box has focus. The price is the unit price times the ratio and is
        /// not rounded; for example, 80 × 0.75 gives 60.
        /// </summary>
        private void numberTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (!this.numberTextBox2.Focused && yanzheng() == true)
            {

                double _Dj = Convert.ToDouble(this.label2.Text.ToString().Trim());

            if (this.numberTextBox1.Text.ToString().Trim()!="")
            {
                double _Dj1 = _Dj * Convert.ToDouble(this.numberTextBox1.Text.ToString().Trim());
                this.numberTextBox2.Text = _Dj1.ToString();

            }

            }
           
        }

        /// <summary>
        ///验证
        /// </summary>
        public bool yanzheng()
        {
            // Both checks always run, so two messages can appear in one call. An empty box counts
            // as 0. Because this is called from the TextChanged handlers, the messages can appear
            // while the user is typing.
            bool IsClass = true;
                string youhuijia="0";
                //验证数据

                if (this.numberTextBox1.Text.ToString() != "")//单项折扣
                {
                    youhuijia = this.numberTextBox1.Text.ToString();
                }
                if (Convert.ToDouble(youhuijia) > 1)//如果单项折扣大于1
                {
                    MessageBox.Show("单项折扣不能大于【1】！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.numberTextBox1.Select();//让报价获取光标
                    this.numberTextBox1.Focus();
                    // Clearing the box raises numberTextBox1_TextChanged, which calls this method
                    // again; the empty text then counts as 0 and passes.
                    this.numberTextBox1.Text = "";

                    IsClass = false;
                }

           
                string dxdanjia="0";//单项售价
                if (this.numberTextBox2.Text.ToString() != "")
                {
                    dxdanjia = this.numberTextBox2.Text.ToString();
                }
                // Unlike the ratio check, an over-limit price keeps its text; only focus moves
                // back to the box.
                if (Convert.ToDouble(dxdanjia) > Convert.ToDouble(this.label2.Text.ToString().Trim()))//如果单项售价大于原价
                {
                    MessageBox.Show("单项售价不能大于【预售单价】！", "系统提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.numberTextBox2.Select();//让报价获取光标
                    this.numberTextBox2.Focus();
                    IsClass = false;
                }
                  

            return IsClass;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            checkBox1_CheckedChanged();
        }

        private void checkBox1_CheckedChanged()
        {
            // Unticking only disables the boxes. Save still writes their current values, with
            // BiaoShi set to false.
            if (this.checkBox1.Checked == true)
            {
                this.numberTextBox1.Enabled = true;
                this.numberTextBox2.Enabled = true;

            }
            else
            {
                this.numberTextBox1.Enabled = false;
                this.numberTextBox2.Enabled = false;
            }
        }

        private void numberTextBox1_Enter(object sender, EventArgs e)
        {
            // Clears a bare 0 so typing starts fresh; yanzheng treats the empty box as 0.
            if (numberTextBox1.Text=="0")
            {
                numberTextBox1.Text = "";
            }
        }

        private void numberTextBox2_Enter(object sender, EventArgs e)
        {
            if (numberTextBox2.Text == "0")
            {
                numberTextBox2.Text = "";
            }
        }



      
    }
}

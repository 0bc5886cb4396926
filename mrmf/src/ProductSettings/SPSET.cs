/*
 * User control for maintaining products and, per membership card type, their single-item
 * discounts. On load, the card-type list fills comboBox1 and shuaxin binds the product list.
 * Selecting a row copies its name and price into the edit boxes. The add, update and delete
 * buttons write those boxes to the table, keyed by the hidden 序号 column, and then rebind. The
 * discount button passes the selected product and card type to DxZKouSet and rebinds only when
 * that dialog reports a change.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DevComponents.DotNetBar.Controls;

namespace ProductSettings
{
    /// <summary>
    /// 商品设置：商品（shangpin）的列表、添加、修改、删除；为所选商品和优惠方式设置单项折扣（DxZKouSet）。
    /// </summary>
    public class SPSET : UserControl
    {
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private NumericControls.NumberTextBox numberTextBox1;
        private Glass.GlassButton glassButton1;
        private Glass.GlassButton glassButton2;
        private Glass.GlassButton glassButton3;
        private Label label3;
        private ComboBox comboBox1;
        private Glass.GlassButton glassButton4;
        private DataGridViewX dataGridView1;
        SqlDB DB = new SqlDB();
        public SPSET()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            label2 = new Label();
            numberTextBox1 = new NumericControls.NumberTextBox();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            glassButton3 = new Glass.GlassButton();
            label3 = new Label();
            comboBox1 = new ComboBox();
            glassButton4 = new Glass.GlassButton();
            dataGridView1 = new DataGridViewX();
            ((ISupportInitialize)dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(8, 14);
            label1.Name = "label1";
            label1.Text = "商品名称：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(75, 10);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(130, 21);
            textBox1.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(215, 14);
            label2.Name = "label2";
            label2.Text = "单价：";
            // 
            // numberTextBox1
            // 
            numberTextBox1.Isnull = false;
            numberTextBox1.Location = new Point(255, 10);
            numberTextBox1.MinValue = 0;
            numberTextBox1.Name = "numberTextBox1";
            numberTextBox1.NumberType = NumericControls.NumberTypes.Decimal;
            numberTextBox1.Precision = 2;
            numberTextBox1.Size = new Size(70, 21);
            numberTextBox1.TabIndex = 3;
            numberTextBox1.Text = "0";
            // 
            // glassButton1
            // 
            mrmf.AnNiu.SheZhi(glassButton1, "glassButton1", "添加", new Point(340, 9), 4, glassButton1_Click);
            // 
            // glassButton2
            // 
            mrmf.AnNiu.SheZhi(glassButton2, "glassButton2", "修改", new Point(437, 9), 5, glassButton2_Click);
            // 
            // glassButton3
            // 
            mrmf.AnNiu.SheZhi(glassButton3, "glassButton3", "删除", new Point(534, 9), 6, glassButton3_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(8, 46);
            label3.Name = "label3";
            label3.Text = "优惠方式：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(75, 42);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(130, 20);
            comboBox1.TabIndex = 8;
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // glassButton4
            // 
            mrmf.AnNiu.SheZhi(glassButton4, "glassButton4", "单项折扣", new Point(215, 41), 9, glassButton4_Click);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView1.DefaultCellStyle.Font = new Font("宋体", 9F);
            dataGridView1.GridColor = Color.FromArgb(208, 215, 229);
            dataGridView1.Location = new Point(3, 75);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(767, 425);
            dataGridView1.TabIndex = 10;
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
            // 
            // SPSET
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 246, 230);
            this.Controls.Add(label1);
            this.Controls.Add(textBox1);
            this.Controls.Add(label2);
            this.Controls.Add(numberTextBox1);
            this.Controls.Add(glassButton1);
            this.Controls.Add(glassButton2);
            this.Controls.Add(glassButton3);
            this.Controls.Add(label3);
            this.Controls.Add(comboBox1);
            this.Controls.Add(glassButton4);
            this.Controls.Add(dataGridView1);
            this.Name = "SPSET";
            this.Size = new Size(775, 508);
            this.Load += new EventHandler(SPSET_Load);
            ((ISupportInitialize)dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SPSET_Load(object sender, EventArgs e)
        {
            comboBox1.DataSource = DB.GetDataSet("select 序号,会员卡名称 from yhzl order by 序号").Tables[0];
            comboBox1.DisplayMember = "会员卡名称";
            comboBox1.ValueMember = "序号";
            shuaxin();
        }

        /// <summary>商品列表，带所选优惠方式已存并启用的单项折扣。</summary>
        private void shuaxin()
        {
            // The left join keeps products that have no discount, leaving their discount columns
            // empty. Only enabled discounts for the selected card type are joined, and "0" is used
            // when no card type is selected.
            dataGridView1.DataSource = DB.GetDataSet("select s.序号,s.商品名称,s.单价,d.zhekou as 单项折扣,d.zhehoudanjia as 单项售价 from shangpin s left join 单项折扣 d on d.spid=s.序号 and d.classid=@lb and d.biaoshi='True' order by s.序号",
                new SqlParameter("@lb", comboBox1.SelectedValue == null ? "0" : comboBox1.SelectedValue.ToString())).Tables[0];
            // Hidden from view, but still read by XuHao.
            dataGridView1.Columns["序号"].Visible = false;
        }

        private string XuHao()
        {
            // Every caller checks first that a row is selected.
            return dataGridView1.SelectedRows[0].Cells["序号"].Value.ToString();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting the combo's DataSource in SPSET_Load raises this event before the grid is
            // bound. The guard skips that call, and Load binds the grid itself.
            if (dataGridView1.DataSource != null) shuaxin();
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            // Fills the edit boxes so add and update start from the selected product's current
            // values.
            textBox1.Text = dataGridView1.SelectedRows[0].Cells["商品名称"].Value.ToString();
            numberTextBox1.Text = dataGridView1.SelectedRows[0].Cells["单价"].Value.ToString();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            DB.TianJia("insert into shangpin(商品名称,单价) values(@mc,@dj)", new SqlParameter("@mc", textBox1.Text.Trim()), new SqlParameter("@dj", numberTextBox1.Text));
            shuaxin();
        }

        private void glassButton2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            DB.TianJia("update shangpin set 商品名称=@mc,单价=@dj where 序号=@xh", new SqlParameter("@mc", textBox1.Text.Trim()), new SqlParameter("@dj", numberTextBox1.Text), new SqlParameter("@xh", XuHao()));
            shuaxin();
        }

        private void glassButton3_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            DB.TianJia("delete from shangpin where 序号=@xh", new SqlParameter("@xh", XuHao()));
            shuaxin();
        }

        private void glassButton4_Click(object sender, EventArgs e)
        {
            // Needs both a product and a card type, since the discount is stored for that pair.
            if (dataGridView1.SelectedRows.Count == 0 || comboBox1.SelectedValue == null) return;
            mrmf.SPSZMK.DxZKouSet dx = new mrmf.SPSZMK.DxZKouSet();
            dx.Spid = XuHao();
            dx.unitPrice = dataGridView1.SelectedRows[0].Cells["单价"].Value.ToString();
            dx.ClassID = comboBox1.SelectedValue.ToString();
            dx.KaJIbie = comboBox1.Text;
            dx.ShowDialog();
            // Rebinds only when the dialog reports a saved change.
            if (dx.caobiaoshi)
            {
                shuaxin();
            }
            dx.Dispose();
        }
    }
}

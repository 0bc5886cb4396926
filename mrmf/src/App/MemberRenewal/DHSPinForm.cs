/*
 * Lets a user search the dhspin goods table, collect items into a pending list for one member and
 * redeem them against that member's points. Typing in textBox1 reruns SpXinXi to refill the upper
 * grid. Choosing an item, by button or F3, runs XuanZeShangPin, which checks quantity, stock and
 * points through heJiJiFen and then appends a row to dt, the table shown in the lower grid.
 * Saving, by button or F5, runs BaoCun, which writes a record and a stock update for each row,
 * deducts the points once, sets TianJIaShangPin and closes. huiYuan must be set before the form is
 * used, because every points query filters on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace App.MemberRenewal
{
	/// <summary>
	/// DHSPinForm 的摘要说明。
	/// </summary>
	public class DHSPinForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Single database helper for the form; GetDataSet runs reads and TianJia runs the inserts
		/// and updates.
		/// </summary>
		DataAccess.SqlDB DB=new DataAccess.SqlDB();
		System.Data.DataSet dataset=new System.Data.DataSet();
		/// <summary>
		/// Pending list. Every value is stored as a string, and the lower grid is bound to it, so
		/// deleting a grid row deletes from this table.
		/// </summary>
		System.Data.DataTable dt=new System.Data.DataTable();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX2;
		private System.Windows.Forms.GroupBox groupBox2;
		private Glass.GlassButton glassButton1;
		private Glass.GlassButton glassButton4;
		private Glass.GlassButton glassButton3;
		private Glass.GlassButton glassButton2;
		/// <summary>
		/// Becomes true only after BaoCun finishes all writes, so a caller can read it after the
		/// form closes to learn whether anything was redeemed.
		/// </summary>
		public bool TianJIaShangPin=false;//判断主窗体减分模块是否自动调用添加商品函数
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Matched against member.序号 both when checking points and when deducting them.
		/// </summary>
		public string huiYuan="";//传递会员ID值
		public string DuiHuanShangPinId="";//传递兑换商品的序列值,当以会员卡号查询则默认兑换商品




		public DHSPinForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		
			//已兑换商品清单注册
			dt.Columns.Add("序号");
			// The columns are added before binding so the grid generates matching columns.
			dt.Columns.Add("商品名称");
			dt.Columns.Add("兑换数量");
            dt.Columns.Add("兑换分数");
			dataGridViewX2.DataSource=dt;

			// The hidden item number is still read when checking stock and when writing records.
			dataGridViewX2.Columns["序号"].Visible=false;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void DHSPinForm_Load(object sender, System.EventArgs e)
		{
			textBox1.Select();
			textBox1.Focus();
			// With an empty keyword the pattern is '%%', so the first load lists every item.
			SpXinXi();
		}
        /// <summary>
        /// 查询商品信息
        /// </summary>
		private void SpXinXi()
		{
            dataGridViewX1.DataSource = null;
            // Doubling single quotes keeps the keyword inside the SQL literal: O'K becomes O''K.
            string guanJianZi = textBox1.Text.Trim().Replace("'", "''");
			dataGridViewX1.DataSource=DB.GetDataSet("select * from dhspin where 编号 like '%"+guanJianZi+"%' or 商品名称 like '%"+guanJianZi+"%'").Tables[0];
		    
            // Setting a new DataSource regenerates the columns, so they are hidden again after
            // every search.
            dataGridViewX1.Columns["编号"].Visible=false;
			dataGridViewX1.Columns["序号"].Visible=false;
		}
        /// <summary>
        /// 返回
        /// </summary>
		private void glassButton4_Click(object sender, System.EventArgs e)
		{
			Close();
		}
        /// <summary>
        /// 保存
        /// </summary>
		private void glassButton3_Click(object sender, System.EventArgs e)
		{
			BaoCun();
		}
		private void BaoCun()
		{
			// An empty pending list does nothing and shows no prompt.
			if(dataGridViewX2.RowCount>0)
			{
				DialogResult ddr;
				ddr=MessageBox.Show("是否确定兑换以上商品？","系统提示：",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(ddr==DialogResult.Yes)
				{
					double heJiJiFen=0;//用于计算已选择兑换的总积分
					string sqlstr;
					for(int i=0;i<dataGridViewX2.Rows.Count;i++)
					{

					   // Because the total grows before each remainder is computed, and the
					   // balance is not deducted until after the loop, each record stores the
					   // start balance minus all rows so far. For example, 100 points with rows of
					   // 30 and 20 gives remainders 70, then 50.
					   heJiJiFen+=System.Convert.ToInt32(dataGridViewX2.Rows[i].Cells["兑换分数"].Value.ToString());//计算总分数

						//判断余分
						System.Data.DataSet yufen=DB.GetDataSet("select 会员积分 from member where 序号='"+huiYuan+"'");
						double yuFen1=System.Convert.ToDouble(yufen.Tables[0].Rows[0][0].ToString())-heJiJiFen;

						//添加兑换记录
						sqlstr="insert into 兑换商品记录(商品编号,兑换日期,兑换数量,兑换分数,会员,剩余积分) values('"+dataGridViewX2.Rows[i].Cells["序号"].Value+"',getdate(),'"+dataGridViewX2.Rows[i].Cells["兑换数量"].Value+"','"+dataGridViewX2.Rows[i].Cells["兑换分数"].Value+"','"+huiYuan+"','"+yuFen1+"')";
						DB.TianJia(sqlstr);

                        // Each pending row lowers stock by its own quantity. An item added twice
                        // is therefore lowered twice.
                        sqlstr = "update dhspin set 库存数量=库存数量- '" + System.Convert.ToDouble(dataGridViewX2.Rows[i].Cells["兑换数量"].Value) + "' where 序号='" + dataGridViewX2.Rows[i].Cells["序号"].Value.ToString().Trim() + "'";
						DB.TianJia(sqlstr);
					}
					// The summed points are deducted in one update after all rows are written.
					sqlstr="update member set 会员积分=会员积分-"+heJiJiFen+" where 序号='"+huiYuan+"'";
					DB.TianJia(sqlstr);

					MessageBox.Show("兑换成功！","系统提示：",MessageBoxButtons.OK,MessageBoxIcon.Information);
					TianJIaShangPin=true;//表示以添加记录
					Close();
					

				}
			}
		

		}
        /// <summary>
        /// 选择
        /// </summary>
		private void glassButton1_Click(object sender, System.EventArgs e)
		{
			XuanZeShangPin();
		
		}
		private void XuanZeShangPin()
		{
			int shuLiang;
			// Rejects "0", "-2", "1.5" and blank input.
			if(!int.TryParse(textBox2.Text.Trim(),out shuLiang) || shuLiang<=0)
			{
				MessageBox.Show("兑换数量必须为正整数！","系统提示：",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// If no item is selected, it returns silently.
			if(dataGridViewX1.SelectedRows.Count==0) return;
			// Counts quantities already pending for the same item. For example, with stock 5 and 3
			// already pending, asking for 3 gives 6 > 5, which is refused.
			int yiXuan=shuLiang;//本商品已选择的数量加本次数量
			foreach(System.Data.DataRow row in dt.Select("序号='"+dataGridViewX1.SelectedRows[0].Cells["序号"].Value+"'"))
				yiXuan+=int.Parse(row["兑换数量"].ToString());
			if(yiXuan>System.Convert.ToInt32(dataGridViewX1.SelectedRows[0].Cells["库存数量"].Value))
			{
				MessageBox.Show("库存数量不足不能兑换当前商品！","系统提示：",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(heJiJiFen())
			{
				System.Data.DataRow newRow=dt.NewRow();
				newRow["序号"]=dataGridViewX1.SelectedRows[0].Cells["序号"].Value.ToString();
				newRow["商品名称"]=dataGridViewX1.SelectedRows[0].Cells["商品名称"].Value.ToString();
				newRow["兑换数量"]=shuLiang.ToString();

                // The row's points are quantity times unit points, so 3 × 20 gives 60.
                int jiFen = System.Convert.ToInt32(dataGridViewX1.SelectedRows[0].Cells["兑换积分"].Value);
                newRow["兑换分数"] = System.Convert.ToString(shuLiang * jiFen);
				dt.Rows.Add(newRow);
			}

		
		}
        /// <summary>
        /// 返回会员积分总和是否可用
        /// </summary>
        /// <returns></returns>
		private bool heJiJiFen()
		{
			// Adds the points of all pending rows to the new selection's points and compares the
			// total with the current balance. With a balance of 100, 60 pending and 2 × 25 new,
			// 110 > 100 is refused. An exact match is allowed.
			double jiFen=0;
			double yuFen=0;
			for(int i=0;i<dataGridViewX2.RowCount;i++)
			{
                jiFen += System.Convert.ToDouble(dataGridViewX2.Rows[i].Cells["兑换分数"].Value.ToString());
			}
            jiFen += System.Convert.ToDouble(dataGridViewX1.SelectedRows[0].Cells["兑换积分"].Value.ToString()) * System.Convert.ToDouble(textBox2.Text);

			string sqlstr="select 会员积分 from member where 序号='"+huiYuan+"'";
			System.Data.DataSet sjset=DB.GetDataSet(sqlstr);
			yuFen=System.Convert.ToDouble(sjset.Tables[0].Rows[0][0].ToString());
			if(yuFen<jiFen)
			{
				MessageBox.Show("积分不足不能兑换当前商品！","系统提示：",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			else
			{
				return true;
			}

		}
        /// <summary>
        /// 商品名称发生变化查询商品
        /// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			this.SpXinXi();
		}
        /// <summary>
        /// 处理键盘
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// F3 selects, Delete removes the selected pending row, Escape closes and F5 saves. The
			// base call still runs for every key.
			if(keyData==Keys.F3)
			{
				XuanZeShangPin();
			}
			if(keyData==Keys.Delete)
			{
				if(dataGridViewX2.Rows.Count>0)
				{
					// Deleting through the row view removes the newly added row from dt as well as
					// from the grid.
					System.Data.DataRowView rowView = (dataGridViewX2.SelectedRows [0] .DataBoundItem ) as System.Data.DataRowView; 
					rowView.Delete(); 
				}
			}
			if(keyData==Keys.Escape)
			{
				Close();
			}
			if(keyData==Keys.F5)
			{
				BaoCun();
			}
			return base.ProcessDialogKey (keyData);
		}
        /// <summary>
        /// 移除
        /// </summary>
		private void glassButton2_Click(object sender, System.EventArgs e)
		{
			// Does the same as the Delete key.
			if(dataGridViewX2.RowCount>0)
			{
			System.Data.DataRowView rowView = (dataGridViewX2.SelectedRows [0] .DataBoundItem ) as System.Data.DataRowView; 
			rowView.Delete(); 
			}
		}

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            label1 = new Label();
            textBox1 = new TextBox();
            dataGridViewX1 = new DataGridViewX();
            label2 = new Label();
            textBox2 = new TextBox();
            groupBox1 = new GroupBox();
            dataGridViewX2 = new DataGridViewX();
            groupBox2 = new GroupBox();
            glassButton1 = new Glass.GlassButton();
            glassButton2 = new Glass.GlassButton();
            glassButton3 = new Glass.GlassButton();
            glassButton4 = new Glass.GlassButton();
            ((System.ComponentModel.ISupportInitialize)dataGridViewX1).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewX2).BeginInit();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(24, 21);
            label1.Name = "label1";
            label1.Size = new Size(89, 12);
            label1.TabIndex = 0;
            label1.Text = "输入商品名称：";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(106, 17);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(100, 21);
            textBox1.TabIndex = 1;
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            // 
            // dataGridViewX1
            // 
            dataGridViewX1.AllowUserToAddRows = false;
            dataGridViewX1.AllowUserToDeleteRows = false;
            dataGridViewX1.AllowUserToOrderColumns = true;
            dataGridViewX1.AllowUserToResizeRows = false;
            dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewX1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridViewX1.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewX1.Dock = DockStyle.Bottom;
            dataGridViewX1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            dataGridViewX1.Location = new Point(3, 44);
            dataGridViewX1.MultiSelect = false;
            dataGridViewX1.Name = "dataGridViewX1";
            dataGridViewX1.ReadOnly = true;
            dataGridViewX1.RowHeadersVisible = false;
            dataGridViewX1.RowHeadersWidth = 18;
            dataGridViewX1.RowTemplate.Height = 18;
            dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX1.Size = new Size(274, 250);
            dataGridViewX1.TabIndex = 20;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(24, 323);
            label2.Name = "label2";
            label2.Size = new Size(89, 12);
            label2.TabIndex = 21;
            label2.Text = "兑换数量(F2)：";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(107, 319);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(100, 21);
            textBox2.TabIndex = 22;
            textBox2.Text = "1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dataGridViewX1);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(280, 297);
            groupBox1.TabIndex = 23;
            groupBox1.TabStop = false;
            groupBox1.Text = "兑换商品清单";
            // 
            // dataGridViewX2
            // 
            dataGridViewX2.AllowUserToAddRows = false;
            dataGridViewX2.AllowUserToDeleteRows = false;
            dataGridViewX2.AllowUserToOrderColumns = true;
            dataGridViewX2.AllowUserToResizeRows = false;
            dataGridViewX2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewX2.BackgroundColor = SystemColors.ControlLightLight;
            dataGridViewX2.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridViewX2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewX2.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewX2.Dock = DockStyle.Fill;
            dataGridViewX2.EditMode = DataGridViewEditMode.EditOnKeystroke;
            dataGridViewX2.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            dataGridViewX2.Location = new Point(3, 17);
            dataGridViewX2.MultiSelect = false;
            dataGridViewX2.Name = "dataGridViewX2";
            dataGridViewX2.ReadOnly = true;
            dataGridViewX2.RowHeadersVisible = false;
            dataGridViewX2.RowHeadersWidth = 18;
            dataGridViewX2.RowTemplate.Height = 18;
            dataGridViewX2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX2.Size = new Size(275, 277);
            dataGridViewX2.TabIndex = 24;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dataGridViewX2);
            groupBox2.Location = new Point(298, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(281, 297);
            groupBox2.TabIndex = 25;
            groupBox2.TabStop = false;
            groupBox2.Text = "已选商品";
            // 
            // glassButton1
            // 
            glassButton1.BackColor = Color.WhiteSmoke;
            glassButton1.Cursor = Cursors.Hand;
            glassButton1.ForeColor = Color.Black;
            glassButton1.GlowColor = Color.DarkOrange;
            glassButton1.InnerBorderColor = Color.White;
            glassButton1.Location = new Point(213, 317);
            glassButton1.Name = "glassButton1";
            glassButton1.OuterBorderColor = Color.Black;
            glassButton1.ShineColor = Color.DarkGray;
            glassButton1.Size = new Size(62, 23);
            glassButton1.TabIndex = 29;
            glassButton1.Text = "保存(F3)";
            glassButton1.Click += this.glassButton1_Click;
            // 
            // glassButton2
            // 
            glassButton2.BackColor = Color.WhiteSmoke;
            glassButton2.Cursor = Cursors.Hand;
            glassButton2.ForeColor = Color.Black;
            glassButton2.GlowColor = Color.DarkOrange;
            glassButton2.InnerBorderColor = Color.White;
            glassButton2.Location = new Point(339, 317);
            glassButton2.Name = "glassButton2";
            glassButton2.OuterBorderColor = Color.Black;
            glassButton2.ShineColor = Color.DarkGray;
            glassButton2.Size = new Size(75, 23);
            glassButton2.TabIndex = 30;
            glassButton2.Text = "删除(DEL)";
            glassButton2.Click += this.glassButton2_Click;

            glassButton3.BackColor = Color.WhiteSmoke;
            glassButton3.Cursor = Cursors.Hand;
            glassButton3.ForeColor = Color.Black;
            glassButton3.GlowColor = Color.DarkOrange;
            glassButton3.InnerBorderColor = Color.White;
            glassButton3.Location = new Point(420, 317);
            glassButton3.Name = "glassButton3";
            glassButton3.OuterBorderColor = Color.Black;
            glassButton3.ShineColor = Color.DarkGray;
            glassButton3.Size = new Size(75, 23);
            glassButton3.TabIndex = 31;
            glassButton3.Text = "保存(F5)";
            glassButton3.Click += this.glassButton3_Click;
            // 
            // glassButton4
            // 
            glassButton4.BackColor = Color.WhiteSmoke;
            glassButton4.Cursor = Cursors.Hand;
            glassButton4.ForeColor = Color.Black;
            glassButton4.GlowColor = Color.DarkOrange;
            glassButton4.InnerBorderColor = Color.White;
            glassButton4.Location = new Point(501, 317);
            glassButton4.Name = "glassButton4";
            glassButton4.OuterBorderColor = Color.Black;
            glassButton4.ShineColor = Color.DarkGray;
            glassButton4.Size = new Size(75, 23);
            glassButton4.TabIndex = 32;
            glassButton4.Text = "返回(F4)";
            glassButton4.Click += this.glassButton4_Click;
            // 
            // DHSPinForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(248, 246, 230);
            ClientSize = new Size(591, 347);
            Controls.Add(glassButton4);
            Controls.Add(glassButton1);
            Controls.Add(glassButton3);
            Controls.Add(glassButton2);
            Controls.Add(groupBox2);
            Controls.Add(textBox2);
            Controls.Add(groupBox1);
            Controls.Add(label2);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DHSPinForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "选择兑换商品";
            Load += this.DHSPinForm_Load;
            ((System.ComponentModel.ISupportInitialize)dataGridViewX1).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewX2).EndInit();
            groupBox2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
		#endregion
    }
}

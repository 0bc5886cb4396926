/*
 * Shows members as a tree of who introduced whom. On load it reads all members once, then JieDian
 * builds the tree recursively from that in-memory table, and the whole tree is expanded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace mrmf.HuYuanGli
{
    public class MultiLevelMemberView : UserControl
    {
        private GroupBox groupBox1;
        private TreeView treeView1;
        SqlDB DB = new SqlDB();
        private IContainer components = null;
        public MultiLevelMemberView()
        {
            InitializeComponent();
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
            groupBox1 = new GroupBox();
            treeView1 = new TreeView();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.FromArgb(248, 246, 230);
            groupBox1.Controls.Add(treeView1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(700, 508);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "多级会员";
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Fill;
            treeView1.Location = new Point(3, 17);
            treeView1.Name = "treeView1";
            treeView1.Size = new Size(694, 488);
            treeView1.TabIndex = 0;
            // 
            // MultiLevelMemberView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(groupBox1);
            this.Name = "MultiLevelMemberView";
            this.Size = new Size(700, 508);
            this.Load += new EventHandler(MultiLevelMemberView_Load);
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void MultiLevelMemberView_Load(object sender, EventArgs e)
        {
            // Rows are ordered by card number, so siblings at every level appear in that order.
            DataTable dt = DB.GetDataSet("select 序号,会员卡号,姓名,会员积分,介绍人 from member order by 会员卡号").Tables[0];
            JieDian(treeView1.Nodes, dt, "");
            treeView1.ExpandAll();
        }

        /// <summary>
        /// 把介绍人为 jsr 的会员加到 nodes 下，再在每个会员下加它介绍的会员（介绍人为空的在最上层）。
        /// </summary>
        private void JieDian(TreeNodeCollection nodes, DataTable dt, string jsr)
        {
            foreach (DataRow r in dt.Rows)
            {
                // Both an empty and a null 介绍人 become an empty string here, so both land at the
                // top level. Children match their parent's 序号 compared as text.
                if (r["介绍人"].ToString() == jsr)
                {
                    TreeNode n = nodes.Add(r["会员卡号"] + " " + r["姓名"] + " 积分：" + r["会员积分"]);
                    JieDian(n.Nodes, dt, r["序号"].ToString());
                }
            }
        }
    }
}

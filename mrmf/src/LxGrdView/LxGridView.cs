/*
 * Shows a bound data grid with a one-row totals grid docked beneath it, and prints both. When xg
 * finishes binding, its read-only and header settings are applied. hj is then rebuilt with one
 * column per xg column, using the same name, width and visibility, and holds the row HeJi
 * computes. Later width changes and horizontal scrolling in xg are mirrored onto hj by column
 * index. Print takes a snapshot of the visible columns, the formatted cell text and the totals
 * row, then lays them out page by page on the default printer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace LxGrdView
{
    /// <summary>
    /// 程序的表格：xg 为数据表格，Setkey 为表格标题，SetSumText 列在合计行显示“合计”，
    /// 合计行汇总各数值列；Print 打印标题、列头、各行和合计行。
    /// </summary>
    public class LxGridView : UserControl
    {
        /// <summary>
        /// xg is public so callers can bind it. hj is the totals strip: it is read-only, has no
        /// scrollbars or column headers, and is moved only by xg_Scroll.
        /// </summary>
        public DataGridViewX xg;
        private DataGridViewX hj;
        private IContainer components = null;

        public LxGridView()
        {
            InitializeComponent();
        }

        /// <summary>表格标题</summary>
        public string Setkey { get; set; }

        /// <summary>合计行中显示“合计”的列</summary>
        public string SetSumText { get; set; }

        /// <summary>只读列：每项为 {列名}；为 null 时整表只读</summary>
        public string[][] SetReadOnlyLx { get; set; }

        /// <summary>列标题：每项为 {列名, 标题}</summary>
        public string[][] SetShowH { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// xg (Fill) is added before hj (Bottom). Docking lays out later-added controls first, so
        /// hj takes the bottom 22 pixels and xg fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.xg = new DataGridViewX();
            this.hj = new DataGridViewX();
            ((ISupportInitialize)this.xg).BeginInit();
            ((ISupportInitialize)this.hj).BeginInit();
            this.SuspendLayout();
            // 
            // xg
            // 
            this.xg.AllowUserToAddRows = false;
            this.xg.AllowUserToDeleteRows = false;
            this.xg.AllowUserToResizeRows = false;
            this.xg.BackgroundColor = SystemColors.ControlLightLight;
            this.xg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.xg.DefaultCellStyle = dataGridViewCellStyle1;
            this.xg.Dock = DockStyle.Fill;
            this.xg.GridColor = Color.FromArgb(208, 215, 229);
            this.xg.Location = new Point(0, 0);
            this.xg.Name = "xg";
            this.xg.RowHeadersVisible = false;
            this.xg.RowTemplate.Height = 18;
            this.xg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.xg.Size = new Size(600, 278);
            this.xg.TabIndex = 0;
            this.xg.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.xg_DataBindingComplete);
            this.xg.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.xg_ColumnWidthChanged);
            this.xg.Scroll += new ScrollEventHandler(this.xg_Scroll);
            // 
            // hj
            // 
            this.hj.AllowUserToAddRows = false;
            this.hj.AllowUserToDeleteRows = false;
            this.hj.AllowUserToResizeRows = false;
            this.hj.BackgroundColor = Color.FromArgb(248, 246, 230);
            this.hj.ColumnHeadersVisible = false;
            this.hj.DefaultCellStyle = dataGridViewCellStyle1;
            this.hj.Dock = DockStyle.Bottom;
            this.hj.GridColor = Color.FromArgb(208, 215, 229);
            this.hj.Location = new Point(0, 278);
            this.hj.Name = "hj";
            this.hj.ReadOnly = true;
            this.hj.RowHeadersVisible = false;
            this.hj.RowTemplate.Height = 18;
            this.hj.ScrollBars = ScrollBars.None;
            this.hj.Size = new Size(600, 22);
            this.hj.TabIndex = 1;
            this.hj.TabStop = false;
            // 
            // LxGridView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xg);
            this.Controls.Add(this.hj);
            this.Name = "LxGridView";
            this.Size = new Size(600, 300);
            ((ISupportInitialize)this.xg).EndInit();
            ((ISupportInitialize)this.hj).EndInit();
            this.ResumeLayout(false);
        }

        private static bool ShuZhi(Type t)
        {
            // Only these six types count as numeric. A column of any other type, for example byte,
            // gets an empty total cell.
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal) || t == typeof(double) || t == typeof(float);
        }

        /// <summary>
        /// 合计行的各格：SetSumText 列为“合计”，数值列为该列之和，其余为空。
        /// </summary>
        public string[] HeJi()
        {
            // There is one cell per xg column, indexed by column Index, so hj and Print can
            // address it by the same index. Hidden columns get a total too.
            string[] he = new string[xg.Columns.Count];
            foreach (DataGridViewColumn c in xg.Columns)
            {
                // The label column wins even when its type is numeric.
                if (c.Name == SetSumText)
                {
                    he[c.Index] = "合计";
                }
                else if (c.ValueType != null && ShuZhi(c.ValueType))
                {
                    decimal sum = 0;
                    // Example: values 3, null and 4.5 sum to 7.5, and the cell shows "7.5". A
                    // value that Convert.ToDecimal cannot handle throws out of HeJi.
                    foreach (DataGridViewRow r in xg.Rows)
                    {
                        if (r.Cells[c.Index].Value != null && !(r.Cells[c.Index].Value is DBNull))
                            sum += Convert.ToDecimal(r.Cells[c.Index].Value);
                    }
                    he[c.Index] = sum.ToString();
                }
                else
                {
                    he[c.Index] = "";
                }
            }
            return he;
        }

        private void xg_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // A null SetReadOnlyLx makes the whole grid read-only. Any array, even an empty one,
            // makes it editable except for the listed columns. Names not found among the columns
            // are skipped.
            xg.ReadOnly = SetReadOnlyLx == null;
            if (SetReadOnlyLx != null)
            {
                foreach (string[] lx in SetReadOnlyLx)
                    if (xg.Columns.Contains(lx[0])) xg.Columns[lx[0]].ReadOnly = true;
            }
            if (SetShowH != null)
            {
                foreach (string[] h in SetShowH)
                    if (xg.Columns.Contains(h[0])) xg.Columns[h[0]].HeaderText = h[1];
            }
            // hj is rebuilt on every binding so its columns stay in the same order as xg's, which
            // the index-based width sync relies on.
            hj.Columns.Clear();
            foreach (DataGridViewColumn c in xg.Columns)
            {
                DataGridViewTextBoxColumn t = new DataGridViewTextBoxColumn();
                t.Name = c.Name;
                t.Width = c.Width;
                t.Visible = c.Visible;
                hj.Columns.Add(t);
            }
            // The string array is passed as the row's cell values. With no columns, no row is
            // added.
            if (hj.Columns.Count > 0) hj.Rows.Add(HeJi());
            // Leaves the totals row without a highlighted cell.
            hj.ClearSelection();
        }

        private void xg_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Guarded because widths can change before the first binding, when hj has no matching
            // column yet.
            if (hj.Columns.Count > e.Column.Index) hj.Columns[e.Column.Index].Width = e.Column.Width;
        }

        private void xg_Scroll(object sender, ScrollEventArgs e)
        {
            // hj has no scrollbars, so its offset is set directly to keep each total under its
            // column.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) hj.HorizontalScrollingOffset = e.NewValue;
        }

        /// <summary>
        /// 打印到默认打印机：标题、列头、各行、合计行。
        /// </summary>
        public void Print()
        {
            // Column, row and total texts are captured once before printing, so every page reads
            // from these lists rather than from the live grid.
            List<DataGridViewColumn> lie = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in xg.Columns)
                if (c.Visible) lie.Add(c);
            List<string[]> hang = new List<string[]>();
            foreach (DataGridViewRow r in xg.Rows)
                hang.Add(lie.ConvertAll(c => Convert.ToString(r.Cells[c.Index].FormattedValue)).ToArray());
            string[] he = HeJi();
            // The totals row is printed as the last ordinary row, with only its visible cells.
            hang.Add(lie.ConvertAll(c => he[c.Index]).ToArray());
            string[] tou = lie.ConvertAll(c => c.HeaderText).ToArray();
            // Index of the next row to print. The handler captures it and it persists between
            // PrintPage calls, which is how each later page resumes where the previous one
            // stopped.
            int next = 0;
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                // 按点绘制（页边距 1/100 英寸 × 0.72）：Mono 把 DrawString 的坐标当作点，文字和线才能对齐
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // MarginBounds is in hundredths of an inch and a point is 1/72 inch, hence the
                // factor 0.72. For example, a margin area 650 wide becomes 468 points.
                RectangleF ym = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                using (Font font = new Font("宋体", 8F))
                using (Font bt = new Font("宋体", 12F, FontStyle.Bold))
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip)) // Mono 打印时按格裁剪会丢掉文字
                {
                    float y = ym.Top;
                    e.Graphics.DrawString(Setkey, bt, Brushes.Black, ym.Left, y);
                    // The title and the column header are drawn again on every page.
                    y += bt.GetHeight(e.Graphics) * 2;
                    float h = font.GetHeight(e.Graphics) + 2;
                    // All visible columns share the width equally; for example, 468 points over 4
                    // columns gives 117 each. With no columns the width is 0.
                    float w = lie.Count == 0 ? 0 : ym.Width / lie.Count;
                    // 一行的高度：该行各格按列宽折行后最高的一格
                    Func<string[], float> gao = delegate (string[] ge)
                    {
                        float g = h;
                        foreach (string t in ge)
                            g = Math.Max(g, e.Graphics.MeasureString(t, font, new SizeF(w, ym.Height), sf).Height + 2);
                        return g;
                    };
                    Action<string[]> hua = delegate (string[] ge)
                    {
                        float g = gao(ge);
                        for (int i = 0; i < lie.Count; i++)
                            e.Graphics.DrawString(ge[i], font, Brushes.Black, new RectangleF(ym.Left + i * w, y, w, g), sf);
                        y += g;
                    };
                    hua(tou);
                    e.Graphics.DrawLine(Pens.Black, ym.Left, y, ym.Right, y);
                    // A row is drawn only if its full wrapped height fits above the bottom margin.
                    // Otherwise it starts the next page.
                    while (next < hang.Count && y + gao(hang[next]) <= ym.Bottom)
                    {
                        hua(hang[next]);
                        next++;
                    }
                    e.HasMorePages = next < hang.Count;
                }
            };
            // PrintPage is raised once per page until a handler sets HasMorePages to false.
            pd.Print();
        }
    }
}

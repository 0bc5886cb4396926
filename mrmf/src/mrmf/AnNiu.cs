/*
 * Gives a GlassButton the shared look and wires its click handler. The forms here call SheZhi from
 * InitializeComponent instead of setting these properties inline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mrmf
{
    /// <summary>
    /// 设置界面的 GlassButton：与所给界面相同的颜色和样式，宽度默认 87。
    /// </summary>
    public static class AnNiu
    {
        public static void SheZhi(Glass.GlassButton b, string name, string text, Point location, int tab, EventHandler click, int width = 87)
        {
            b.BackColor = Color.WhiteSmoke;
            b.Cursor = Cursors.Hand;
            b.ForeColor = Color.Black;
            b.GlowColor = Color.DarkOrange;
            b.InnerBorderColor = Color.White;
            b.Location = location;
            b.Name = name;
            b.OuterBorderColor = Color.Black;
            b.ShineColor = Color.DarkGray;
            // Height is fixed at 23 and only the width varies, for example 75 for the report
            // buttons and 52 in the member dialog.
            b.Size = new Size(width, 23);
            b.TabIndex = tab;
            b.Text = text;
            b.Click += click;
        }
    }
}

using System;
using System.Windows.Forms;

// A window with a Marquee scrolling a line of text from right to left.
static class Program
{
    [STAThread]
    static void Main()
    {
        Form form = new Form { Text = "Marquee", Width = 400, Height = 120 };
        Marquee.Marquee marquee = new Marquee.Marquee { Dock = DockStyle.Fill, Text = "欢迎光临，会员积分兑换活动进行中！", Interval = 20 };
        marquee.ScrollDirection = Marquee.Marquee.MarqueeDirection.RightToLeft;
        form.Controls.Add(marquee);
        Application.Run(form);
    }
}

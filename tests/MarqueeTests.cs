/*
 * Steps the marquee by hand through its private timer handler and checks that it moves its label
 * one pixel per tick and wraps round at the edges in both directions.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MarqueeTests
    {
        private static void Tick(Marquee.Marquee m)
        {
            // Reflection lets the test tick without a running timer.
            typeof(Marquee.Marquee).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { m, EventArgs.Empty });
        }

        [Fact]
        public void ScrollsOnePixelATickAndWrapsRound()
        {
            Marquee.Marquee m = new Marquee.Marquee { Width = 200, Text = "滚动的文字" };
            Label label = (Label)m.Controls[0];
            label.Left = 10;
            m.ScrollDirection = Marquee.Marquee.MarqueeDirection.RightToLeft;
            Tick(m);
            Assert.Equal(9, label.Left);
            label.Left = -label.Width;
            Tick(m);
            // A label fully off the left edge (Left = -Width) re-enters at the right edge, the
            // control width 200.
            Assert.Equal(200, label.Left);

            m.ScrollDirection = Marquee.Marquee.MarqueeDirection.LeftToRight;
            label.Left = 10;
            Tick(m);
            Assert.Equal(11, label.Left);
            label.Left = 200;
            Tick(m);
            // At the right edge, 200, it restarts just off the left edge, at -Width.
            Assert.Equal(-label.Width, label.Left);

            m.Interval = 5;
            // An interval of 5 is not kept as given.
            Assert.Equal(10, m.Interval);
        }
    }
}

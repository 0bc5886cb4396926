/*
 * Scrolls one line of text sideways across a user control by moving an inner auto-sized label one
 * pixel per timer tick. InitializeComponent creates the timer and the label and wires the Load,
 * Resize and FontChanged handlers. Each of those handlers calls ResetAlignment, which centres the
 * label vertically and puts it back at the left edge. Interval, AutoStart, Start and Stop all act
 * on that one timer. ScrollDirection picks which edge the label leaves by and which edge it comes
 * back in from.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Marquee
{
    public partial class Marquee : UserControl
    {
        public Marquee()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These layout properties are fixed or hidden from the designer's property grid, because
        /// the control does its own positioning.
        /// </summary>
        [Browsable(false)]
        public override bool AutoScroll
        {
            get
            {
                return false;
            }
        }
        [Browsable(false)]
        public override RightToLeft RightToLeft
        {
            get
            {
                return RightToLeft.No;
            }
        }
        [Browsable(false)]
        public override bool AutoSize
        {
            get
            {
                return false;
            }
        }
        [Browsable(false)]
        public AutoSizeMode AutoSizeMode
        {
            get;
            set;
        }
        [Browsable(false)]
        public AutoScaleMode AutoScaleMode
        {
            get;
            set;
        }
        
        private void Marquee_Resize(object sender, EventArgs e)
        {
            // A resize recentres the label and restarts it at the left edge. For example, a height
            // of 54 and a label height of 12 give Top = 21.
            ResetAlignment();
        }

        /// <summary>
        ///设置标签的对齐位置
        ///若要使用其他的标签对齐位置则需要开发者重写这个方法
        /// </summary>
       private void ResetAlignment()
        {
            //设置在垂直方向上标签居中
            this.lblDisp.Top = (this.Height - this.lblDisp.ClientRectangle.Height) / 2;
            //设置在水平方向上标签居左
            this.lblDisp.Left = 1;
        }


        [Browsable(true)]
        /// <summary>
        /// 获取或设置移动的速度（值越大，速度越慢）；单位为毫秒，取值范围:大于等于10的正整数（默认为50）。
        /// </summary>
        [Description("文字滚动的速度")]
        public int Interval
        {
            get
            {
                return timer1.Interval;
            }
            set
            {
                // Values below 10 are raised to 10, so 5 becomes 10. At the default of 50 ms and
                // one pixel per tick, the text moves about 20 pixels a second.
                timer1.Interval = value < 10 ? 10 : value;
            }

        }

        /// <summary>
        /// 开始滚动播放
        /// </summary>
        public void Start()
        {
            timer1.Start();
        }

        /// <summary>
        /// 停止滚动播放
        /// </summary>
        public void Stop()
        {
            timer1.Stop();
        }

        [Browsable(true)]
        /// <summary>
        /// 获取或设置移动的方向
        /// </summary>
        [Description("文字滚动的方向")]
        public MarqueeDirection ScrollDirection
        {
            get;
            set;
        }

        [Browsable(true)]
        /// <summary>
        /// 获取或设置要滚动显示的文字
        /// </summary>
        [Description("滚动显示的文字")]
        public override string Text
        {
            get
            {
                // The text lives only in the label, and AutoSize makes the label as wide as the
                // text, so this width sets the wrap points in timer1_Tick.
                return lblDisp.Text;
            }
            set
            {
                lblDisp.Text = value;
            }
        }

        [Browsable(true)]
        /// <summary>
        /// 获取或设置用以自动进行滚动播放
        /// </summary>
        [Description("自动开启滚动")]
        public bool AutoStart
        {
            get
            {
                // The designer enables the timer, so scrolling starts without a call to Start.
                // Setting this property does the same as calling Start or Stop.
                return timer1.Enabled;
            }
            set
            {
                this.timer1.Enabled = value;
            }
        }

        private void Marquee_Load(object sender, EventArgs e)
        {
            // Double buffering and painting only in WM_PAINT cut flicker from the one-pixel moves.
            // UpdateStyles is needed to apply the new styles to the existing window.
            SetStyle(ControlStyles.UserPaint |
                              ControlStyles.ResizeRedraw |
                              ControlStyles.SupportsTransparentBackColor |
                              ControlStyles.AllPaintingInWmPaint |
                              ControlStyles.DoubleBuffer,
                              true);

            this.UpdateStyles();

            ResetAlignment();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            int i = this.Width;
            switch (this.ScrollDirection)
            {
                case MarqueeDirection.LeftToRight:
                    int startGap = this.lblDisp.Left;
                    int leftWidth = this.lblDisp.Width;
                    // The label moves right until its left edge reaches the control's width. With
                    // a width of 267, Left counts up from 1 to 267.
                    if (startGap < i)
                    {
                        this.lblDisp.Left += 1;
                        this.lblDisp.Refresh();
                    }
                    else
                    {
                        this.lblDisp.Visible = false;
                        // The label jumps to just off the left edge, so an 80-pixel label restarts
                        // at -80. Hiding it during the jump avoids drawing it partway.
                        this.lblDisp.Left = -leftWidth;
                        this.lblDisp.Visible = true;
                    }
                    break;
                case MarqueeDirection.RightToLeft:
                // Any other value scrolls right to left.
                default:
                    // The label moves left until its right edge passes 0, then jumps to Left equal
                    // to the control's width and enters again from the right.
                    if (lblDisp.Right > 0)
                    {
                        this.lblDisp.Left -= 1;
                        this.lblDisp.Refresh();
                    }
                    else
                    {
                        this.lblDisp.Visible = false;
                        this.lblDisp.Left = i;
                        this.lblDisp.Visible = true;
                    }
                    break;
            }
        }

        private void Marquee_FontChanged(object sender, EventArgs e)
        {
            lblDisp.Refresh();
            // A font change can change the label's height, so the label is realigned to stay
            // vertically centred.
            ResetAlignment();
        }
    }
}

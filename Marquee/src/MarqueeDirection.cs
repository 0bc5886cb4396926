namespace Marquee
{
    public partial class Marquee
    {
        /// <summary>
        /// 文本的移动方向
        /// </summary>
        public enum MarqueeDirection
        {
            /// <summary>
            /// 从左到右
            /// </summary>
            LeftToRight = 0,

            /// <summary>
            /// 从右到左
            /// </summary>
            RightToLeft = 1,
        }
    }
}

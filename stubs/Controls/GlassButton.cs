// Stand-in for the outside Glass.GlassButton control: a plain Button that keeps the glass colours
// the designer code sets.
using System.Drawing;
using System.Windows.Forms;

namespace Glass
{
    public class GlassButton : Button
    {
        public Color GlowColor { get; set; }
        public Color InnerBorderColor { get; set; }
        public Color OuterBorderColor { get; set; }
        public Color ShineColor { get; set; }
    }
}

// Stand-ins for the outside DevComponents.DotNetBar controls: DataGridViewX is a plain
// DataGridView, TextBoxX a TextBox with a border class and a watermark text.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }

    public class TextBoxX : TextBox
    {
        public class ElementStyle
        {
            public string Class { get; set; }
        }

        private readonly ElementStyle border = new ElementStyle();

        public ElementStyle Border
        {
            get { return border; }
        }

        public string WatermarkText { get; set; }
    }
}

// Stand-ins for the outside DevComponents.DotNetBar controls: DataGridViewX is a plain
// DataGridView, TextBoxX a TextBox with a border class and a watermark text.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        /// <summary>
        /// Mono draws no cell text in a row lower than the font's line; the designer code sets rows
        /// of 18 pixels, so rows are raised to 24 when the grid is created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (RowTemplate.Height < 24) RowTemplate.Height = 24;
            foreach (DataGridViewRow row in Rows)
                if (row.Height < 24) row.Height = 24;
            base.OnHandleCreated(e);
        }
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

// Stand-in for the outside NumericControls.NumberTextBox: a TextBox that takes only numbers of its
// NumberType within MinValue and MaxValue and with at most Precision decimals; Isnull says
// whether it may be left empty.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NumericControls
{
    public enum NumberTypes
    {
        Integer,
        Decimal
    }

    public class NumberTextBox : TextBox
    {
        private string lastGood = "";

        public NumberTextBox()
        {
            NumberType = NumberTypes.Integer;
            MinValue = long.MinValue;
            MaxValue = long.MaxValue;
            Isnull = true;
        }

        public bool Isnull { get; set; }
        public long MaxValue { get; set; }
        public long MinValue { get; set; }
        public NumberTypes NumberType { get; set; }
        public int Precision { get; set; }

        public bool IsValid(string text)
        {
            if (text == "") return Isnull;
            if (text == "-" || text == ".") return true;
            decimal d;
            if (!decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d)) return false;
            int dot = text.IndexOf('.');
            if (dot >= 0 && (NumberType == NumberTypes.Integer || text.Length - dot - 1 > Precision)) return false;
            return d >= MinValue && d <= MaxValue;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!IsValid(Text))
            {
                int pos = Math.Max(0, SelectionStart - 1);
                Text = lastGood;
                SelectionStart = Math.Min(pos, Text.Length);
                return;
            }
            lastGood = Text;
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (Text == "" && !Isnull) e.Cancel = true;
            base.OnValidating(e);
        }
    }
}

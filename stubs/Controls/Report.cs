// Stand-in for the outside FastReport report engine. A template is an XML file whose root element
// carries the report's Title; Prepare lays out the rows of every enabled data source under that
// title, one "column: value" line a field, and PrintPrepared prints them through
// System.Drawing.Printing on the printer that the PrinterSettings name.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace FastReport
{
    public class DataSource
    {
        public DataTable Table { get; set; }
        public bool Enabled { get; set; }
    }

    public class Report
    {
        private readonly Dictionary<string, DataSource> sources = new Dictionary<string, DataSource>();
        private readonly List<string> lines = new List<string>();
        private string title = "";

        public void Load(string fileName)
        {
            XAttribute attribute = XDocument.Load(fileName).Root.Attribute("Title");
            title = attribute == null ? "" : attribute.Value;
        }

        public void RegisterData(DataTable table, string name)
        {
            sources[name] = new DataSource { Table = table };
        }

        public DataSource GetDataSource(string name)
        {
            // An unregistered name throws KeyNotFoundException in this stub, unlike FastReport,
            // whose GetDataSource returns null when no data source has that name.
            return sources[name];
        }

        public void Prepare()
        {
            lines.Clear();
            foreach (DataSource source in sources.Values)
            {
                if (!source.Enabled) continue;
                foreach (DataRow row in source.Table.Rows)
                {
                    foreach (DataColumn column in source.Table.Columns)
                        lines.Add(column.ColumnName + "：" + row[column]);
                    lines.Add("");
                }
            }
        }

        public void PrintPrepared(PrinterSettings settings)
        {
            int next = 0;
            PrintDocument document = new PrintDocument();
            document.PrinterSettings = settings;
            document.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                using (Font font = new Font("宋体", 10F))
                using (Font titleFont = new Font("宋体", 14F, FontStyle.Bold))
                {
                    float y = e.MarginBounds.Top;
                    e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.Left, y);
                    y += titleFont.GetHeight(e.Graphics) * 2;
                    float height = font.GetHeight(e.Graphics);
                    while (next < lines.Count && y + height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += height;
                    }
                    e.HasMorePages = next < lines.Count;
                }
            };
            document.Print();
        }
    }
}

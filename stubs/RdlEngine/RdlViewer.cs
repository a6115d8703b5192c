// Stand-in for the RDL report viewer control (fyiReporting.RdlViewer), the renderer that prints the
// till's receipt layouts (PayOperForPrintDataBll); it is not in the tree and no package serves it.
// It does not lay out the RDL: Rebuild turns the data handed in into plain text lines (the
// parameters, then each row of each table, its values side by side), and Print sends those lines
// to the given PrintDocument.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fyiReporting.RdlViewer
{
    public class RdlViewer : UserControl
    {
        private readonly List<string> _lines = new List<string>();

        /// <summary>The report layout (RDL XML).</summary>
        public string SourceRdl { get; set; }

        /// <summary>The data sets by name (DataTable values).</summary>
        public IDictionary<string, object> DataSet { get; set; }

        /// <summary>The report parameters, "name=value&amp;name=value&amp;".</summary>
        public string Parameters { get; set; }

        public void Rebuild()
        {
            if (string.IsNullOrEmpty(SourceRdl))
            {
                throw new InvalidOperationException("报表格式为空");
            }
            _lines.Clear();
            foreach (string p in (Parameters ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                _lines.Add(p.Replace("=", "："));
            }
            if (DataSet == null)
            {
                return;
            }
            foreach (object data in DataSet.Values)
            {
                DataTable dt = data as DataTable;
                if (dt == null)
                {
                    continue;
                }
                foreach (DataRow row in dt.Rows)
                {
                    _lines.Add(string.Join(" ", Array.ConvertAll(row.ItemArray, v => Convert.ToString(v).Trim())));
                }
            }
        }

        public void Print(PrintDocument pd)
        {
            int next = 0;
            pd.PrintPage += (s, e) =>
            {
                using (Font font = new Font("宋体", 9F))
                {
                    float y = e.MarginBounds.Top;
                    while (next < _lines.Count && y + font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(_lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.Height;
                    }
                    e.HasMorePages = next < _lines.Count;
                }
            };
            pd.Print();
        }
    }
}

/*
 * Holds what is needed to paint a grid row. Each row keeps its cells and nested sub-rows, so a row
 * and its descendants form a tree. Each cell carries its text, width, font, brush, format,
 * rectangle and margin.
 */
using EVMETOR.Core;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    public class DataGridViewRowPaintModel
    {
        public IList<CellPaintModel> Cells { get; set; }
        public IList<DataGridViewRowPaintModel> SubRows { get; set; }
        public DataGridViewRowPaintModel()
        {
            // Both lists start empty, so rows and cells can be added without null checks.
            this.Cells = new List<CellPaintModel>();
            this.SubRows = new List<DataGridViewRowPaintModel>();
        }
    }

    public class CellPaintModel
    {
        public string Text { get; set; }
        public string Text2 { get; set; }
        public bool IsPecentWidth { get; set; }
        public float Width { get; set; }
        public Font Font { get; set; }
        public SolidBrush FontBrush { get; set; }
        public StringFormat Format { get; set; }
        public RectangleF CellRectangle { get; set; }
        public Padding Margin { get; set; }
        public List<string> ListSpecial { get; set; }
    }
}

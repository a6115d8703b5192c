using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    /// <summary>
    /// Footer settings for a column, attached and read through SetFooter and GetFooter on
    /// DataGridViewColumnExtension. Every member starts at its type's default value: null strings
    /// and Font, 0 for the numbers, and Color.Empty for ForeColor. Align and GetContentHandler are
    /// public fields rather than properties.
    /// </summary>
    public class CellFooterData
    {
        private string m_displayMember;
        private string m_format;
        /// <summary>
        /// Starts at 0 and has no range check, so negative values are stored as given.
        /// </summary>
        private int m_decimalPlaces;
        private Color m_foreColor;
        private Font m_font;
        /// <summary>
        /// A public field, so it can be assigned directly. Left unset, it holds the enum's zero
        /// value, DataGridViewContentAlignment.NotSet.
        /// </summary>
        public DataGridViewContentAlignment Align;
        private int m_offsetX;
        private int m_offsetY;
        /// <summary>
        /// A public field that stays null until a handler is assigned.
        /// </summary>
        public GetCellContentHandler GetContentHandler;

        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        public int DecimalPlaces
        {
            get { return m_decimalPlaces; }
            set { m_decimalPlaces = value; }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
    }
}

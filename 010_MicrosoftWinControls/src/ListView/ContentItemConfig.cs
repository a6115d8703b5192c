using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// One piece of a list-view item (a label, a picture or an add/subtract box): the member it
    /// shows, where it docks, its size, offsets, alignment and text form.
    /// </summary>
    public class ContentItemConfig
    {
        private Color m_color = Color.Black;
        private NumericConfig m_numericConfig = new NumericConfig();

        public ContentItemType ItemType { get; set; }

        /// <summary>
        /// The data member shown (for a picture: the file name or the bytes).
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// The data member holding the icon names drawn beside the text.
        /// </summary>
        public string IconMember { get; set; }

        /// <summary>
        /// The folder that a picture's file name is read from.
        /// </summary>
        public string PicturePath { get; set; }

        public string Format { get; set; }

        public string Prefix { get; set; }

        public string Tail { get; set; }

        public bool IsShowNo { get; set; }

        public ContentItemDockStyle Dock { get; set; }

        public IconAlign IconAlign { get; set; }

        public TextHorizontalAlign TextHorizontalAlign { get; set; }

        public TextVerticalAlign TextVerticalAlign { get; set; }

        public Font Font { get; set; }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public Padding Padding { get; set; }

        public bool IsAutoFillWidth { get; set; }

        public bool IsAutoSize { get; set; }

        public bool IsBreakLine { get; set; }

        public NumericConfig NumericConfig
        {
            get { return m_numericConfig; }
            set { m_numericConfig = value; }
        }
    }

    /// <summary>
    /// The range, decimals and default of an add/subtract box (NumericUpDown's own defaults).
    /// </summary>
    public class NumericConfig
    {
        private decimal m_maxValue = 100;

        public int DecimalPlaces { get; set; }

        public decimal MinValue { get; set; }

        public decimal MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        /// <summary>
        /// Shown when the data member is empty.
        /// </summary>
        public decimal DefaultValue { get; set; }
    }

    /// <summary>
    /// How one list-view item looks: its colours, spacing and pieces.
    /// </summary>
    public class DefaultViewItemConfig
    {
        private ContentLabelCollection m_contentItems = new ContentLabelCollection();
        private Color m_backColor = Color.White;
        private Color m_checkedBackColor = Color.White;
        private Color m_borderLineColor = Color.Silver;

        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public Color CheckedBackColor
        {
            get { return m_checkedBackColor; }
            set { m_checkedBackColor = value; }
        }

        public Color BorderLineColor
        {
            get { return m_borderLineColor; }
            set { m_borderLineColor = value; }
        }

        public int Space { get; set; }

        public Padding Padding { get; set; }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ContentLabelCollection ContentItems
        {
            get { return m_contentItems; }
        }
    }

    /// <summary>
    /// A view of the list: the configuration of its items.
    /// </summary>
    public class DefaultViewConfig
    {
        private DefaultViewItemConfig m_itemConfig = new DefaultViewItemConfig();

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DefaultViewItemConfig ItemConfig
        {
            get { return m_itemConfig; }
            set { m_itemConfig = value; }
        }
    }

    /// <summary>
    /// Handed to BeforeDrawContent before a piece is drawn: the handler may change what is drawn
    /// and where, or cancel it.
    /// </summary>
    public class DrawEventArgs : System.EventArgs
    {
        public ContentType Type { get; set; }

        public bool IsCancel { get; set; }

        public Rectangle Bounds { get; set; }

        public object Content { get; set; }

        public ContentItemConfig Config { get; set; }

        public Brush Brush { get; set; }

        public Font Font { get; set; }

        public StringFormat TextFomrat { get; set; }
    }
}

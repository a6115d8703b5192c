/*
 * Serializable property bag describing one piece of a rich label: its kind, docking and fill,
 * border and arc, size, offsets and margins, text alignment, and colours for the normal, disabled,
 * selected and mouse-over states. It also carries format, maximum length, action text, visibility
 * and a spinner setting. It has no behaviour of its own. Every public member reads or writes a
 * backing field, except Name, which is an auto-property. HotArea can be set only inside the
 * assembly.
 */
using System;
using System.Web;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// With [Serializable], binary serialization writes every instance field. Any object placed in
    /// Tag, ArcArgs, NumericSpinner or the internal HotArea must itself be serializable for that to
    /// succeed.
    /// </summary>
    [Serializable]
    public class RichLabelItem
    {
        #region 字段
        /// <summary>
        /// Font and ArcArgs start null, unlike NumericSpinner, which each item creates up front.
        /// </summary>
        private System.Drawing.Font m_font = null;
        /// <summary>
        /// String members start as empty strings rather than null, so they can be measured or
        /// compared without a null check. Name is the exception: as an auto-property with no
        /// initialiser it starts null.
        /// </summary>
        private string m_displayMember = "";
        private string m_childDisplayMember = "";
        private RichLabelType m_labelType = RichLabelType.Text;
        private Microsoft.WinControls.Default.ListView.ContentItemDockStyle m_dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Float_Left;
        private bool m_isFillLine = false;
        private bool m_isFillHeight = false;
        /// <summary>
        /// SystemDefault leaves text anti-aliasing to the system setting until Quality is changed.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_quality = System.Drawing.Text.TextRenderingHint.SystemDefault;

        private ArcArgsData m_arcArgs = null;
        private int m_radius = 0;
        /// <summary>
        /// Color.Empty is the starting value for the parent, border, back, item border, selected
        /// border, selected back and mouse-over back colours. It differs from every real colour,
        /// Transparent included, so IsEmpty can tell an unset colour from a chosen one.
        /// </summary>
        private System.Drawing.Color m_parentColor = System.Drawing.Color.Empty;
        private System.Drawing.Color m_borderColor = System.Drawing.Color.Empty;
        /// <summary>
        /// The disabled border is the only border colour with a concrete default: a light grey of
        /// 210 in each channel.
        /// </summary>
        private System.Drawing.Color m_disabledBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
        private int m_borderWidth = 0;

        private int m_width = 0;
        private int m_height = 0;
        /// <summary>
        /// Both margins start at -9999 instead of 0. A stored 0 is therefore always an explicit
        /// setting, and -9999 means the margin was never changed or was set back to that value.
        /// </summary>
        private int m_bottomMargin = -9999;
        private int m_rightMargin = -9999;

        /// <summary>
        /// The four offsets, like Width and Height, start at zero. No setter clamps them, so
        /// negative values are stored as given.
        /// </summary>
        private int m_offsetX = 0;
        private int m_offsetY = 0;
        private int m_offsetWidth = 0;
        private int m_offsetHeight = 0;

        /// <summary>
        /// Text is placed at the left horizontally and in the middle vertically unless changed.
        /// </summary>
        private Microsoft.WinControls.Default.ListView.TextHorizontalAlign m_textHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Left;
        private Microsoft.WinControls.Default.ListView.TextVerticalAlign m_textVerticalAlign = Microsoft.WinControls.Default.ListView.TextVerticalAlign.Middle;
        private int m_textOffsetX = 0;
        private int m_textOffsetY = 0;
        private int m_textWidth = 0;

        private int m_clickOffset = 0;
        private int m_clickOffsetX = 0;
        private int m_clickOffsetY = 0;

        /// <summary>
        /// The label's own text defaults to fixed Black on an empty back colour. The disabled pair
        /// defaults to Silver text on White.
        /// </summary>
        private System.Drawing.Color m_foreColor = System.Drawing.Color.Black;
        private System.Drawing.Color m_backColor = System.Drawing.Color.Empty;
        private System.Drawing.Color m_disabledForeColor = System.Drawing.Color.Silver;
        private System.Drawing.Color m_disabledBackColor = System.Drawing.Color.White;

        private System.Drawing.Color m_itemBorderColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Item fore and back colours default to system colours, which follow the Windows colour
        /// scheme, unlike the fixed Black of ForeColor.
        /// </summary>
        private System.Drawing.Color m_itemForeColor = System.Drawing.SystemColors.ControlText;
        private System.Drawing.Color m_itemBackColor = System.Drawing.SystemColors.Control;
        private System.Drawing.Color m_selectedBorderColor = System.Drawing.Color.Empty;
        private System.Drawing.Color m_selectedForeColor = System.Drawing.SystemColors.ControlText;
        private System.Drawing.Color m_selectedBackColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Selected and mouse-over text colours default to the same ControlText as normal items.
        /// Until they are changed, only the back colours set those states apart: Color.Empty
        /// against the items' Control.
        /// </summary>
        private System.Drawing.Color m_mouseOverForeColor = System.Drawing.SystemColors.ControlText;
        private System.Drawing.Color m_mouseOverBackColor = System.Drawing.Color.Empty;

        /// <summary>
        /// Format starts empty and MaxLength at -1, a value no real length can take.
        /// </summary>
        private string m_format = "";
        private int m_maxLength = -1;

        private bool m_isDefaultContent = true;
        private bool m_isHotArea = false;

        private bool m_isDrawWhenEmpty = false;
        private string m_action = "";
        private string m_text = "";

        private bool m_visible = true;
        /// <summary>
        /// Visible and Enabled both start true. Setting Enabled only stores the flag; the Disabled
        /// colours are stored separately and nothing here switches between them.
        /// </summary>
        private bool m_enabled = true;
        /// <summary>
        /// Each item creates its own spinner, so two items share one only when the same instance is
        /// assigned to both through NumericSpinner.
        /// </summary>
        private RichSpinnerData m_numericSpinner = new RichSpinnerData();
        private object m_tag = null;
        /// <summary>
        /// HotArea is settable only within the assembly, unlike every other member, and it starts
        /// null.
        /// </summary>
        private HotArea m_hotArea = null;

        #endregion

        #region 构造函数
        /// <summary>
        /// The constructor is empty, so every default comes from the field initialisers above.
        /// Changing a default means editing its initialiser.
        /// </summary>
        public RichLabelItem()
        {
        }
        #endregion


        #region 属性
        public string Name { get; set; }
        /// <summary>
        /// No setter raises a change notification or triggers a redraw. A control showing this item
        /// sees new values only when it next reads them.
        /// </summary>
        public string DisplayMember
        {
            set { m_displayMember = value; }
            get { return m_displayMember; }
        }
        public string ChildDisplayMember
        {
            set { m_childDisplayMember = value; }
            get { return m_childDisplayMember; }
        }
        public RichLabelType LabelType
        {
            set { m_labelType = value; }
            get { return m_labelType; }
        }
        public Microsoft.WinControls.Default.ListView.ContentItemDockStyle Dock
        {
            set { m_dock = value; }
            get { return m_dock; }
        }
        public bool IsFillLine
        {
            set { m_isFillLine = value; }
            get { return m_isFillLine; }
        }
        public bool IsFillHeight
        {
            set { m_isFillHeight = value; }
            get { return m_isFillHeight; }
        }
        public System.Drawing.Text.TextRenderingHint Quality
        {
            set { m_quality = value; }
            get { return m_quality; }
        }

        public System.Drawing.Color ParentColor
        {
            set { m_parentColor = value; }
            get { return m_parentColor; }
        }
        public ArcArgsData ArcArgs
        {
            set { m_arcArgs = value; }
            get { return m_arcArgs; }
        }
        public int Radius
        {
            set { m_radius = value; }
            get { return m_radius; }
        }
        public int BorderWidth
        {
            set { m_borderWidth = value; }
            get { return m_borderWidth; }
        }
        public System.Drawing.Color BorderColor
        {
            set { m_borderColor = value; }
            get { return m_borderColor; }
        }
        public System.Drawing.Color DisabledBorderColor
        {
            set { m_disabledBorderColor = value; }
            get { return m_disabledBorderColor; }
        }
        public System.Drawing.Font Font
        {
            set { m_font = value; }
            get { return m_font; }
        }
        public int Width
        {
            set { m_width = value; }
            get { return m_width; }
        }
        public int Height
        {
            set { m_height = value; }
            get { return m_height; }
        }

        public int OffsetX
        {
            set { m_offsetX = value; }
            get { return m_offsetX; }
        }
        public int OffsetY
        {
            set { m_offsetY = value; }
            get { return m_offsetY; }
        }
        public int OffsetWidth
        {
            set { m_offsetWidth = value; }
            get { return m_offsetWidth; }
        }
        public int OffsetHeight
        {
            set { m_offsetHeight = value; }
            get { return m_offsetHeight; }
        }
        public Microsoft.WinControls.Default.ListView.TextHorizontalAlign TextHorizontalAlign
        {
            set { m_textHorizontalAlign = value; }
            get { return m_textHorizontalAlign; }
        }
        public Microsoft.WinControls.Default.ListView.TextVerticalAlign TextVerticalAlign
        {
            set { m_textVerticalAlign = value; }
            get { return m_textVerticalAlign; }
        }
        public int TextOffsetX
        {
            set { m_textOffsetX = value; }
            get { return m_textOffsetX; }
        }
        public int TextOffsetY
        {
            set { m_textOffsetY = value; }
            get { return m_textOffsetY; }
        }
        public int TextWidth
        {
            set { m_textWidth = value; }
            get { return m_textWidth; }
        }

        public int BottomMargin
        {
            set { m_bottomMargin = value; }
            get { return m_bottomMargin; }
        }
        public int RightMargin
        {
            set { m_rightMargin = value; }
            get { return m_rightMargin; }
        }

        public int ClickOffset
        {
            set { m_clickOffset = value; }
            get { return m_clickOffset; }
        }
        public int ClickOffsetX
        {
            set { m_clickOffsetX = value; }
            get { return m_clickOffsetX; }
        }
        public int ClickOffsetY
        {
            set { m_clickOffsetY = value; }
            get { return m_clickOffsetY; }
        }

        public System.Drawing.Color ForeColor
        {
            set { m_foreColor = value; }
            get { return m_foreColor; }
        }
        public System.Drawing.Color BackColor
        {
            set { m_backColor = value; }
            get { return m_backColor; }
        }
        public System.Drawing.Color DisabledForeColor
        {
            set { m_disabledForeColor = value; }
            get { return m_disabledForeColor; }
        }
        public System.Drawing.Color DisabledBackColor
        {
            set { m_disabledBackColor = value; }
            get { return m_disabledBackColor; }
        }

        public System.Drawing.Color SelectedBorderColor
        {
            set { m_selectedBorderColor = value; }
            get { return m_selectedBorderColor; }
        }
        public System.Drawing.Color SelectedForeColor
        {
            set { m_selectedForeColor = value; }
            get { return m_selectedForeColor; }
        }
        public System.Drawing.Color SelectedBackColor
        {
            set { m_selectedBackColor = value; }
            get { return m_selectedBackColor; }
        }
        public System.Drawing.Color MouseOverForeColor
        {
            set { m_mouseOverForeColor = value; }
            get { return m_mouseOverForeColor; }
        }
        public System.Drawing.Color MouseOverBackColor
        {
            set { m_mouseOverBackColor = value; }
            get { return m_mouseOverBackColor; }
        }
        public string Action
        {
            set { m_action = value; }
            get { return m_action; }
        }
        public string Text
        {
            set { m_text = value; }
            get { return m_text; }
        }
        public string Format
        {
            set { m_format = value; }
            get { return m_format; }
        }
        public int MaxLength
        {
            set { m_maxLength = value; }
            get { return m_maxLength; }
        }
        public bool IsDefaultContent
        {
            set { m_isDefaultContent = value; }
            get { return m_isDefaultContent; }
        }
        public bool IsHotArea
        {
            set { m_isHotArea = value; }
            get { return m_isHotArea; }
        }
        public bool IsDrawWhenEmpty
        {
            set { m_isDrawWhenEmpty = value; }
            get { return m_isDrawWhenEmpty; }
        }
        public bool Visible
        {
            set { m_visible = value; }
            get { return m_visible; }
        }
        public bool Enabled
        {
            set { m_enabled = value; }
            get { return m_enabled; }
        }
        /// <summary>
        /// Assigning null replaces the spinner created up front, and the getter then returns null.
        /// </summary>
        public RichSpinnerData NumericSpinner
        {
            set { m_numericSpinner = value; }
            get { return m_numericSpinner; }
        }
        public object Tag
        {
            set { m_tag = value; }
            get { return m_tag; }
        }

        internal HotArea HotArea
        {
            set { m_hotArea = value; }
            get { return m_hotArea; }
        }

        #endregion
    }
}

/*
 * Settings for the items of a group-select control. They name the data source members that supply
 * display text, value, status and disabled state, and the raw values that mean true, false and
 * disabled. They also cover the arrangement, corner and size settings, the colours for normal,
 * selected and mouse-over states, and two selection flags. It is a plain holder with no logic:
 * every property stores its field directly, so no setter validates, copies or notifies.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupItemConfig
    {
        #region 构造函数
        public GroupItemConfig()
        { 
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// SelectedFont starts null; no default font is created here.
        /// </summary>
        Font m_selectedFont = null;

        /// <summary>
        /// None of these member names or status values has an initialiser, so they start null
        /// rather than as empty strings.
        /// </summary>
        string m_displayMember;
        string m_valueMember;
        string m_statusMember;
        string m_statusTrueValue;
        string m_statusFalseValue;
        string m_disabledMember;
        string m_disabledValue;
        /// <summary>
        /// DataSource is typed object, so any list or table can be assigned, and nothing here
        /// checks its shape.
        /// </summary>
        object m_dataSource = null;

        /// <summary>
        /// With no initialiser, ArrangeMode starts at the enum's zero value.
        /// </summary>
        ArrangeMode m_arrangeMode;
        /// <summary>
        /// Defaults to all four anchor sides combined.
        /// </summary>
        AnchorStyles m_arcAnchor = AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

        /// <summary>
        /// Radius starts at 8, Margin at one pixel on every side and Padding at zero. Width and
        /// Height start at 0.
        /// </summary>
        int m_radius = 8;
        Padding m_margin = new Padding(1);
        Padding m_padding = new Padding(0);
        int m_width = 0;
        int m_height = 0;

        //未选择状态颜色
        Color m_BorderColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Normal colours follow system colours, except the border, which starts as Color.Empty.
        /// </summary>
        Color m_ForeColor = SystemColors.ControlText;
        Color m_BackColor = SystemColors.Control;
        //选择状态
        Color m_selectedBorderColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Selected and normal states start with identical colours, so no selected colour differs
        /// from its normal counterpart until it is set.
        /// </summary>
        Color m_selectedForeColor = System.Drawing.SystemColors.ControlText;
        Color m_selectedBackColor = System.Drawing.SystemColors.Control;

        /// <summary>
        /// Mouse-over colours also start identical to the normal text and back colours.
        /// </summary>
        Color m_mouseOverForeColor = System.Drawing.SystemColors.ControlText;
        Color m_mouseOverBackColor = System.Drawing.SystemColors.Control;
        /// <summary>
        /// Both flags start false. They are only stored here; nothing in this class enforces them.
        /// </summary>
        bool m_isOnlySelectOne = false;
        bool m_isAllowEmpty = false;
        #endregion

        #region 公有属性

        public AnchorStyles ArcAnchor
        {
            set { m_arcAnchor = value; }
            get { return m_arcAnchor; }
        }
        public int Radius
        {
            set { m_radius = value; }
            get { return m_radius; }
        }
        /// <summary>
        /// Padding is a struct, so the getter returns a copy and Margin.Left = 2 does not compile.
        /// Assign a whole new Padding instead.
        /// </summary>
        public Padding Margin
        {
            set { m_margin = value; }
            get { return m_margin; }
        }
        public Padding Padding
        {
            set { m_padding = value; }
            get { return m_padding; }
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

        public Color BorderColor
        {
            set { m_BorderColor = value; }
            get { return m_BorderColor; }
        }
        public Color ForeColor
        {
            set { m_ForeColor = value; }
            get { return m_ForeColor; }
        }
        public Color BackColor
        {
            set { m_BackColor = value; }
            get { return m_BackColor; }
        }

        public Font SelectedFont
        {
            set { m_selectedFont = value; }
            get { return m_selectedFont; }
        }

        public Color SelectedBorderColor
        {
            set { m_selectedBorderColor = value; }
            get { return m_selectedBorderColor; }
        }
        public Color SelectedForeColor
        {
            set { m_selectedForeColor = value; }
            get { return m_selectedForeColor; }
        }
        public Color SelectedBackColor
        {
            set { m_selectedBackColor = value; }
            get { return m_selectedBackColor; }
        }

        public Color MouseOverForeColor
        {
            set { m_mouseOverForeColor = value; }
            get { return m_mouseOverForeColor; }
        }
        public Color MouseOverBackColor
        {
            set { m_mouseOverBackColor = value; }
            get { return m_mouseOverBackColor; }
        }


        public string DisplayMember
        {
            set { m_displayMember = value; }
            get { return m_displayMember; }
        }
        public string ValueMember
        {
            set { m_valueMember = value; }
            get { return m_valueMember; }
        }
        public string StatusMember
        {
            set { m_statusMember = value; }
            get { return m_statusMember; }
        }
        public string StatusTrueValue
        {
            set { m_statusTrueValue = value; }
            get { return m_statusTrueValue; }
        }
        public string StatusFalseValue
        {
            set { m_statusFalseValue = value; }
            get { return m_statusFalseValue; }
        }
        public string DisabledMember
        {
            set { m_disabledMember = value; }
            get { return m_disabledMember; }
        }
        public string DisabledValue
        {
            set { m_disabledValue = value; }
            get { return m_disabledValue; }
        }
        /// <summary>
        /// Browsable(false) hides DataSource from the property grid, so it can only be set in code.
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            set { m_dataSource = value; }
            get { return m_dataSource; }
        }

        public ArrangeMode ArrangeMode
        {
            set { m_arrangeMode = value; }
            get { return m_arrangeMode; }
        }

        public bool IsOnlySelectOne
        {
            set { m_isOnlySelectOne = value; }
            get { return m_isOnlySelectOne; }
        }

        public bool IsAllowEmpty
        {
            set { m_isAllowEmpty = value; }
            get { return m_isAllowEmpty; }
        }
        #endregion
    }
}

namespace Microsoft.WinControls.Base {
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Microsoft.WinControls.Common;

    /// <summary>
    /// Class FormFace扩展数据。
    /// </summary>
    public class FormFaceExtensionData : PropertyBase
    {
        #region//字段

        /// <summary>
        /// 关联控件。
        /// </summary>
        private Control m_linkControl = null;

        /// <summary>
        /// 窗体水平对齐方式。
        /// </summary>
        private FormHorizontalAlign m_formHorizontalAlign = FormHorizontalAlign.Left;

        /// <summary>
        /// 窗体垂直对齐方式。
        /// </summary>
        private FormVerticalAlign m_formVerticalAlign = FormVerticalAlign.Top;

        /// <summary>
        /// 窗体的宽度。
        /// </summary>
        private int m_width = 700;

        /// <summary>
        /// 窗体的高度。
        /// </summary>
        private int m_height = 49;

        /// <summary>
        /// 窗体的透明度。
        /// </summary>
        private double m_opacity = 0.75;

        /// <summary>
        /// 背景色
        /// </summary>
        private Color m_backColor = SystemColors.Control;

        /// <summary>
        /// 弹出项菜单字体。
        /// </summary>
        private Font m_font = new Font("微软雅黑", 9f);

        /// <summary>
        /// 左偏移。
        /// </summary>
        private int m_offsetLeft = 0;

        /// <summary>
        /// 右偏移。
        /// </summary>
        private int m_offsetRight = 0;

        /// <summary>
        /// 上偏移。
        /// </summary>
        private int m_offsetTop = 0;

        /// <summary>
        /// 下偏移。
        /// </summary>
        private int m_offsetBottom = 0;

        /// <summary>
        /// 箭头的停靠方式。
        /// </summary>
        private ArrowDockStyle m_arrowDockStyle = ArrowDockStyle.None;

        /// <summary>
        /// 箭头的宽度
        /// </summary>
        private int m_arrowWidth = 20;

        /// <summary>
        /// 箭头的高度。
        /// </summary>
        private int m_arrowHeight = 13;

        /// <summary>
        /// 箭头的左偏移。
        /// </summary>
        private int m_arrowLeftOffset = 0;

        /// <summary>
        /// 箭头的右偏移。
        /// </summary>
        private int m_arrowRigthOffset = 0;

        /// <summary>
        /// 箭头的上偏移。
        /// </summary>
        private int m_arrowTopOffset = 0;

        /// <summary>
        /// 箭头的下偏移。
        /// </summary>
        private int m_arrowBottomOffset = 0;

        /// <summary>
        /// 边框颜色。
        /// </summary>
        private Color m_borderColor = Color.Silver;

        /// <summary>
        /// 窗体的阴影厚度。
        /// </summary>
        private int m_shadowWidth = 6;

        /// <summary>
        /// 窗体的阴影颜色。
        /// </summary>
        private Color m_shadowColor = Color.Gray;

        /// <summary>
        /// 窗体圆角样式。
        /// </summary>
        private ArcArgsData m_arcArgsData = new ArcArgsData(16);

        /// <summary>
        /// 项字体前景色。
        /// </summary>
        private Color m_itemForeColor = Color.White;

        /// <summary>
        /// 默认边距。
        /// </summary>
        private Padding m_itemPadding = new Padding(5);


        /// <summary>
        /// Used only when the panel paints its text; SystemDefault leaves the choice to the
        /// system's font smoothing setting.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        #endregion
        #region//属性

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width {
            get {
                return m_width;
            }
            set {
                // No range check is made here, so zero or negative widths pass through to whatever
                // sizes the panel.
                m_width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public int Height {
            get {
                return m_height;
            }
            set {
                // The default of 49 pixels fits a single row of items; taller content needs this
                // raised by the caller.
                m_height = value;
            }
        }

        /// <summary>
        /// 关联控件。
        /// </summary>
        /// <value>The link control.</value>
        [System.ComponentModel.Browsable(false)]
        public Control LinkControl {
            get {
                return m_linkControl;
            }
            set {
                // Hidden from the property grid because a control reference cannot be edited or
                // serialized there; it is set in code.
                m_linkControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the form horizontal align.
        /// </summary>
        /// <value>The form horizontal alignment.</value>
        public FormHorizontalAlign FormHorizontalAlign {
            get {
                return m_formHorizontalAlign;
            }
            set {
                m_formHorizontalAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the form vertical alignment.
        /// </summary>
        /// <value>The form vertical alignment.</value>
        public FormVerticalAlign FormVerticalAlign {
            get {
                return m_formVerticalAlign;
            }
            set {
                m_formVerticalAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the opacity.
        /// </summary>
        /// <value>The opacity.</value>
        public double Opacity {
            get {
                return m_opacity;
            }
            set {
                // Stored as given; values outside 0 to 1 are not clamped here, though a Form's
                // Opacity expects that range.
                m_opacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color BackColor {
            get {
                return m_backColor;
            }
            set {
                m_backColor = value;
            }
        }

        /// <summary>
        /// 弹出项菜单字体。
        /// </summary>
        /// <value>The font.</value>
        public Font Font {
            get {
                return m_font;
            }
            set {
                // The default font is created once per instance, so replacing it leaves the old
                // Font undisposed unless the caller disposes it.
                m_font = value;
            }
        }

        /// <summary>
        /// 文字样式。
        /// </summary>
        public System.Drawing.Text.TextRenderingHint TextRenderingHint {
            get { return m_textRenderingHint; }
            set { m_textRenderingHint = value; }
        }

        /// <summary>
        /// Gets or sets the offset left.
        /// </summary>
        /// <value>The offset left.</value>
        public int OffsetLeft {
            get {
                return m_offsetLeft;
            }
            set {
                m_offsetLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset right.
        /// </summary>
        /// <value>The offset right.</value>
        public int OffsetRight {
            get {
                return m_offsetRight;
            }
            set {
                m_offsetRight = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset top.
        /// </summary>
        /// <value>The offset top.</value>
        public int OffsetTop {
            get {
                return m_offsetTop;
            }
            set {
                m_offsetTop = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset bottom.
        /// </summary>
        /// <value>The offset bottom.</value>
        public int OffsetBottom {
            get {
                return m_offsetBottom;
            }
            set {
                m_offsetBottom = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        public Color BorderColor {
            get {
                return m_borderColor;
            }
            set {
                m_borderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the shadow.
        /// </summary>
        /// <value>The width of the shadow.</value>
        public int ShadowWidth {
            get {
                return m_shadowWidth;
            }
            set {
                // Each pixel of shadow is drawn as one fading ring, so a larger value widens the
                // shadow but adds little visible darkness after a few rings.
                m_shadowWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the shadow.
        /// </summary>
        /// <value>The color of the shadow.</value>
        public Color ShadowColor {
            get {
                return m_shadowColor;
            }
            set {
                m_shadowColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the arrow dock style.
        /// </summary>
        /// <value>The arrow dock style.</value>
        public ArrowDockStyle ArrowDockStyle {
            get {
                return m_arrowDockStyle;
            }
            set {
                // None is the default, so no arrow is drawn until a dock side is chosen here.
                m_arrowDockStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the arrow.
        /// </summary>
        /// <value>The width of the arrow.</value>
        public int ArrowWidth {
            get {
                return m_arrowWidth;
            }
            set {
                // Width runs along the panel edge and height points away from it; the defaults of
                // 20 and 13 match ArrowArgsData's own.
                m_arrowWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the arrow.
        /// </summary>
        /// <value>The height of the arrow.</value>
        public int ArrowHeight {
            get {
                return m_arrowHeight;
            }
            set {
                m_arrowHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the arrow lef offset.
        /// </summary>
        /// <value>The arrow lef offset.</value>
        public int ArrowLefOffset {
            get {
                return m_arrowLeftOffset;
            }
            set {
                // The property is named ArrowLefOffset while the field is m_arrowLeftOffset; code
                // binding by name must use the property spelling.
                m_arrowLeftOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the arrow rigth offset.
        /// </summary>
        /// <value>The arrow rigth offset.</value>
        public int ArrowRigthOffset {
            get {
                return m_arrowRigthOffset;
            }
            set {
                m_arrowRigthOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the arrow top offset.
        /// </summary>
        /// <value>The arrow top offset.</value>
        public int ArrowTopOffset {
            get {
                return m_arrowTopOffset;
            }
            set {
                m_arrowTopOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the arrow bottom offset.
        /// </summary>
        /// <value>The arrow bottom offset.</value>
        public int ArrowBottomOffset {
            get {
                return m_arrowBottomOffset;
            }
            set {
                m_arrowBottomOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the arc args data.
        /// </summary>
        /// <value>The arc args data.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArcArgsData ArcArgsData {
            get {
                return m_arcArgsData;
            }
            set {
                // Serialized as content, so the designer writes out the four corner radii rather
                // than a new instance; the default gives every corner a radius of 16.
                m_arcArgsData = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the item fore.
        /// </summary>
        /// <value>The color of the item fore.</value>
        public Color ItemForeColor {
            get {
                return m_itemForeColor;
            }
            set {
                m_itemForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the item padding.
        /// </summary>
        /// <value>The item padding.</value>
        public Padding ItemPadding {
            get {
                return m_itemPadding;
            }
            set {
                // Padding is a struct, so the getter returns a copy and changing its fields in
                // place does not alter the stored value.
                m_itemPadding = value;
            }
        }
        #endregion


    }
}

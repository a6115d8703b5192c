/*
 * Settings holder for a data-grid column filter panel: the panel type, colors, font, sizing, line
 * height, horizontal offset and a data source with display and value member names. It only stores
 * values and does no checking, layout or binding itself.
 */
namespace Microsoft.WinControls.Default.DataGrid {
    using System.Drawing;
    using Microsoft.WinControls.Base;

    public class ColumnFilterConfig {

        /// <summary>
        /// 面板类型。
        /// </summary>
        private ColumnFilterPanelType m_panelType = ColumnFilterPanelType.ListSelectOne;

        /// <summary>
        /// The default fore color is white, matching the dark default background below.
        /// </summary>
        private Color m_foreColor = Color.White;

        /// <summary>
        /// Black at alpha 235 of 255, so the default background is nearly opaque but lets a little
        /// of what lies beneath show through.
        /// </summary>
        private Color m_backColor = Color.FromArgb(235, 0, 0, 0);

        /// <summary>
        /// This has no default, so Font stays null until it is assigned.
        /// </summary>
        private Font m_font;

        /// <summary>
        /// 自动调整大小。
        /// </summary>
        private bool m_autoSize = true;

        /// <summary>
        /// Width and Height default to 0. Nothing here ties them to AutoSize, which defaults to
        /// true.
        /// </summary>
        private int m_width;

        private int m_height;

        /// <summary>
        /// The default line height is 45 pixels. Any integer is accepted, including zero or
        /// negative values.
        /// </summary>
        private int m_lineHeight = 45;

        private int m_offsetX;

        /// <summary>
        /// DisplayMember and ValueMember are plain strings. Nothing here checks that they name
        /// members of DataSource.
        /// </summary>
        private string m_displayMember;

        private string m_valueMember;

        /// <summary>
        /// Any object is accepted, including null.
        /// </summary>
        private object m_dataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnFilterConfig"/> class.
        /// </summary>
        public ColumnFilterConfig() {
        }

        /// <summary>
        /// 面板类型。
        /// </summary>
        public ColumnFilterPanelType PanelType {
            get {
                return m_panelType;
            }
            set {
                m_panelType = value;
            }
        }

        public bool AutoSize {
            get {
                return m_autoSize;
            }
            set {
                m_autoSize = value;
            }
        }

        public Color ForeColor {
            get {
                return m_foreColor;
            }
            set {
                m_foreColor = value;
            }
        }

        public Color BackColor {
            get {
                return m_backColor;
            }
            set {
                m_backColor = value;
            }
        }

        public System.Drawing.Font Font {
            get { return m_font; }
            set { m_font = value; }
        }

        public int Width {
            get { return m_width; }
            set { m_width = value; }
        }

        public int Height {
            get { return m_height; }
            set { m_height = value; }
        }

        public int LineHeight {
            get {
                return m_lineHeight;
            }
            set {
                m_lineHeight = value;
            }
        }

        public int OffsetX {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        public string DisplayMember {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        public string ValueMember {
            get { return m_valueMember; }
            set { m_valueMember = value; }
        }

        public object DataSource {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }
    }
}

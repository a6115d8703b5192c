/*
 * Holds the look of a group header with a title part and a tail part: fonts, colours, padding,
 * widths, zoom numbers and a title border, plus the strings TitleFormat, DisplayMember and
 * OwnerMember. It has no logic: each property reads or writes its field with no checks, so callers
 * get back exactly what was set.
 */
namespace Microsoft.WinControls.Default.GroupSelect
{
    using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.WinControls.Base;
    public class GroupHeaderConfig
    {
        private string m_titleFormat;

        /// <summary>
        /// Default total width 100 against a default TitleWidth of 50; nothing here keeps
        /// TitleWidth within Width, and a larger value is accepted as is.
        /// </summary>
        private int m_width = 100;

        private Color m_titleBorderColor = Color.Silver;
        /// <summary>
        /// Default zoom numbers 10 and 5; this class puts no range on them.
        /// </summary>
        private int m_titleZoomX = 10;
        private int m_titleZoomY = 5;

        /// <summary>
        /// Each instance creates its own two Font objects, so replacing one config's font leaves
        /// another's untouched; the size 9 is in points, the unit Font(string, float) uses.
        /// </summary>
        private Font m_titleFont = new Font("宋体", 9);
        /// <summary>
        /// Title and tail text both start dark grey, RGB 70,70,70, on white.
        /// </summary>
        private Color m_titleForeColor = Color.FromArgb(70, 70, 70);
        private Color m_titleBackColor = Color.White;
        /// <summary>
        /// Zero padding on every side by default, for title and tail alike.
        /// </summary>
        private Padding m_titlePadding = new Padding(0);
        private int m_titleWidth=50;
        /// <summary>
        /// A fresh BorderParameters per instance, hidden with a Silver line, White fill and radius
        /// 8, so no title border shows until its Visible is set.
        /// </summary>
        private BorderParameters m_titleBorder = new BorderParameters();

        private Font m_tailFont = new Font("宋体", 9);
        private Color m_tailForeColor = Color.FromArgb(70, 70, 70);
        private Color m_tailBackColor = Color.White;
        private Padding m_tailPadding = new Padding(0);

 

        public GroupHeaderConfig()
        {

        }
        /// <summary>
        /// Starts null, as do DisplayMember and OwnerMember.
        /// </summary>
        public string TitleFormat
        {
            get { return this.m_titleFormat; }
            set { this.m_titleFormat = value; }
        }
        public int Width
        {
            get
            {
                return this.m_width;
            }
            set
            {
                this.m_width = value;
            }
        }

        public Padding TitlePadding
        {
            get
            {
                return this.m_titlePadding;
            }
            set
            {
                this.m_titlePadding = value;
            }
        }
       
        public Font TitleFont
        {
            get
            {
                return this.m_titleFont;
            }
            set
            {
                this.m_titleFont = value;
            }
        }
        public Color TitleForeColor
        {
            get
            {
                return this.m_titleForeColor;
            }
            set
            {
                this.m_titleForeColor = value;
            }
        }
        public Color TitleBackColor
        {
            get
            {
                return this.m_titleBackColor;
            }
            set
            {
                this.m_titleBackColor = value;
            }
        }
         
        public int TitleWidth
        {
            get
            {
                return this.m_titleWidth;
            }
            set
            {
                this.m_titleWidth = value;
            }
        }
        public BorderParameters TitleBorder
        {
            get
            {
                return this.m_titleBorder;
            }
            set
            {
                this.m_titleBorder = value;
            }
        }

        public int TitleZoomX
        {
            get
            {
                return this.m_titleZoomX;
            }
            set
            {
                this.m_titleZoomX = value;
            }
        }

        public int TitleZoomY
        {
            get
            {
                return this.m_titleZoomY;
            }
            set
            {
                this.m_titleZoomY = value;
            }
        }

        public Font TailFont
        {
            get
            {
                return this.m_tailFont;
            }
            set
            {
                this.m_tailFont = value;
            }
        }
        public Color TailForeColor
        {
            get
            {
                return this.m_tailForeColor;
            }
            set
            {
                this.m_tailForeColor = value;
            }
        }
        public Color TailBackColor
        {
            get
            {
                return this.m_tailBackColor;
            }
            set
            {
                this.m_tailBackColor = value;
            }
        }

        public Padding TailPadding
        {
            get
            {
                return this.m_tailPadding;
            }
            set
            {
                this.m_tailPadding = value;
            }
        }


        private string m_displayMember;
        public string DisplayMember
        {
            get
            {
                return this.m_displayMember;
            }
            set
            {
                this.m_displayMember = value;
            }
        }

        private string m_ownerMember;

        public string OwnerMember
        {
            get { return this.m_ownerMember; }
            set { this.m_ownerMember = value; }
        }
    }
}

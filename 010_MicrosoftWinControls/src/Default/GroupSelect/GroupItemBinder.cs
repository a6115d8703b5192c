/*
 * Holds appearance settings for group items in three states, normal, selected and mouse-over, plus
 * a radius and an ArcAnchor value, with no logic beyond storing them. Each property is a plain
 * field with a default, so a fresh instance already gives usable colors.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupItemBinder
    {
        public GroupItemBinder()
        {
        }

        /// <summary>
        /// The default ORs Top, Bottom, Left and Right, the same value the buttons in TimeSpan set
        /// on their own ArcAnchor.
        /// </summary>
        private AnchorStyles m_borderAnchor = AnchorStyles.Top
                                              | AnchorStyles.Bottom
                                              | AnchorStyles.Left
                                              | AnchorStyles.Right;
        public AnchorStyles ArcAnchor
        {
            get
            {
                return m_borderAnchor;
            }
            set
            {
                m_borderAnchor = value;
            }
        }

       

        /// <summary>
        /// Defaults to 8; the setter accepts any int, including zero or negative values, without
        /// checks.
        /// </summary>
        private int m_radius = 8;
        public int Radius
        {
            get
            {
                return m_radius;
            }
            set
            {
                m_radius = value;
            }
        }

        /// <summary>
        /// Color.Empty, not Transparent, is the default, so a reader can test IsEmpty to tell an
        /// unset border color from a set one.
        /// </summary>
        private Color m_borderColor = Color.Empty;
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        private Color m_foreColor = SystemColors.ControlText;

        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
            set
            {
                m_foreColor = value;
            }
        }


        private Color m_backColor = SystemColors.Control;
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }



        private Color m_selectedBorderColor = Color.Empty;

        public Color SelectedBorderColor
        {
            get
            {
                return m_selectedBorderColor;
            }
            set
            {
                m_selectedBorderColor = value;
            }
        }

        /// <summary>
        /// The selected fore and back colors default to the same system colors as ForeColor and
        /// BackColor, so until they are set a selected item gets the normal colors.
        /// </summary>
        private Color m_selectedForeColor = SystemColors.ControlText;

        public Color SelectedForeColor
        {
            get
            {
                return m_selectedForeColor;
            }
            set
            {
                m_selectedForeColor = value;
            }
        }

        private Color m_selectedBackColor = SystemColors.Control;
        public Color SelectedBackColor
        {
            get
            {
                return m_selectedBackColor;
            }
            set
            {
                m_selectedBackColor = value;
            }
        }

        /// <summary>
        /// Unlike the color fields, this has no default and stays null until set.
        /// </summary>
        private Font _SelectedFont;
        public Font SelectedFont
        {
            get
            {
                return _SelectedFont;
            }
            set
            {
                _SelectedFont = value;
            } 
        }


        /// <summary>
        /// Mouse-over colors also start equal to the normal ones, so hovering gives no visible
        /// color change until these are assigned.
        /// </summary>
        private Color m_mouseOverForeColor = SystemColors.ControlText;

        public Color MouseOverForeColor
        {
            get
            {
                return m_mouseOverForeColor;
            }
            set
            {
                m_mouseOverForeColor = value;
            }
        }

        private Color m_mouseOverBackColor = SystemColors.Control;
        public Color MouseOverBackColor
        {
            get
            {
                return m_mouseOverBackColor;
            }
            set
            {
                m_mouseOverBackColor = value;
            }
        }

    }
}

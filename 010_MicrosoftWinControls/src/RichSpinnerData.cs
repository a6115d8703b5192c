/*
 * Settings for a composite spinner made of a left button, a right button and a text box between
 * them. It stores the button width, font and foreground colour, and the text and name of each
 * button. It also stores the text box name and its background colours in the enabled and disabled
 * states. The default names are btnSub, btnAdd and txtValue, and the default button texts are "-"
 * and "+". Setters only store values and do not validate them.
 */
using System.Drawing;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 富组件增减器数据
    /// </summary>
    public class RichSpinnerData
    {
        //富组件左边按钮宽度
        private int m_buttonWidth = 50;

        //左边按钮的字体
        private Font m_buttonFont = new Font("Arial", 20f, FontStyle.Bold);

        //左边按钮前景颜色
        private Color m_buttonForeColor = Color.Black;

        //左边按钮显示的文本
        private string m_leftButtonText = "-";

        //左边按钮的名字
        private string m_letButtonName = "btnSub";

        //右边按钮的文本文字
        private string m_rightButtonText = "+";

        //右边按钮的名字
        private string m_rightButtonName = "btnAdd";

        //中间文本框背景颜色
        private Color m_textBoxBackColor = Color.White;

        //中间被禁用状态下的文本框背景颜色
        private Color m_disabledTextBoxBackColor = Color.White;

        // 文本框的名字
        private string m_textBoxName = "txtValue";

        /// <summary>
        ///  左边按钮的宽度
        /// </summary>
        public int ButtonWidth
        {
            // Defaults to 50. Zero or negative widths are stored as given.
            get { return m_buttonWidth; }
            set
            {
                m_buttonWidth = value;
            }
        }

        /// <summary>
        ///  左边按钮的字体。
        /// </summary>
        public Font ButtonFont
        {
            // Each instance creates its own 20-point bold Arial font. The setter only swaps the
            // reference.
            get { return m_buttonFont; }
            set
            {
                m_buttonFont = value;
            }
        }

        /// <summary>
        ///  左边按钮的颜色。
        /// </summary>
        public Color ButtonForeColor
        {
            // Defaults to Color.Black.
            get { return m_buttonForeColor; }
            set
            {
                m_buttonForeColor = value;
            }
        }

        /// <summary>
        /// Backs m_letButtonName, which defaults to btnSub.
        /// </summary>
        public string LetButtonName
        {
            get { return m_letButtonName; }
            set
            {
                m_letButtonName = value;
            }
        }

        /// <summary>
        /// Defaults to "-".
        /// </summary>
        public string LeftButtonText
        {
            get { return m_leftButtonText; }
            set
            {
                m_leftButtonText = value;
            }
        }

        /// <summary>
        /// Defaults to btnAdd.
        /// </summary>
        public string RightButtonName
        {
            get { return m_rightButtonName; }
            set
            {
                m_rightButtonName = value;
            }
        }

        /// <summary>
        /// Defaults to "+".
        /// </summary>
        public string RightButtonText
        {
            get { return m_rightButtonText; }
            set
            {
                m_rightButtonText = value;
            }
        }

        /// <summary>
        /// Defaults to txtValue.
        /// </summary>
        public string TextBoxName
        {
            get { return m_textBoxName; }
            set
            {
                m_textBoxName = value;
            }
        }

        /// <summary>
        /// Defaults to Color.White.
        /// </summary>
        public Color TextBoxBackColor
        {
            get { return m_textBoxBackColor; }
            set
            {
                m_textBoxBackColor = value;
            }
        }

        /// <summary>
        /// Defaults to Color.White, the same as the enabled colour, so the enabled and disabled
        /// text boxes look alike until one of them is changed.
        /// </summary>
        public Color DisabledTextBoxBackColor
        {
            get { return m_disabledTextBoxBackColor; }
            set
            {
                m_disabledTextBoxBackColor = value;
            }
        }
    }
}

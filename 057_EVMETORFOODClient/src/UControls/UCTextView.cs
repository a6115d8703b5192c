/*
 * Pairs a caption label with an extended text box in one user control. Every property forwards
 * straight to one of the two child controls, so the control keeps no state of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UControls
{
    public partial class UCTextView : UserControl
    {
        /// <summary>
        /// The input-kind code is passed through unchanged to the inner text box, which holds it.
        /// </summary>
        [Description("0 全部（默认） 1 整数 2 小数 3 负整数 4 负小数 5 非特殊字符 6 0-1之间的小数 7 numeric(10, 2) 8 numeric(3, 2) 9 numeric(16, 4) 10 numeric(4, 2) 11 numeric(6, 2) 12 numeric(8, 2)")]
        [DefaultValue(0)]
        public int TextType
        {
            get { return txtTitle.TextType; }
            set { txtTitle.TextType = value; }
        }

        public char PasswordChar
        {
            get { return txtTitle.PasswordChar; }
            set { txtTitle.PasswordChar = value; }
        }

        /// <summary>
        /// The setter only swaps the field; the text box that was added to the control's children
        /// stays in place.
        /// </summary>
        public EVMETOR.Renbenor.ExControls.TextBoxEx TextObj
        {
            get { return txtTitle; }
            set { txtTitle = value; }
        }

        public int ByteCount
        {
            set { txtTitle.ByteCount = value; }
            get { return txtTitle.ByteCount; }
        }

        public string Title
        {
            set { lbTitle.Text = value; }
            get { return lbTitle.Text; }
        }
        public string Value
        {
            set { txtTitle.Text = value; }
            get { return txtTitle.Text; }
        }
        /// <summary>
        /// Only the text box is resized; the label keeps its fixed position and the control its own
        /// size.
        /// </summary>
        public int CtlWidth
        {
            set { txtTitle.Width = value; }
            get { return txtTitle.Width; }
        }
        public bool txtEnabled
        {
            set { txtTitle.Enabled = value; }
            get { return txtTitle.Enabled; }
        }
        /// <summary>
        /// Enabled and read-only both act on the text box alone, and the label is never affected.
        /// </summary>
        public bool isReadOnly
        {
            set { txtTitle.ReadOnly = value; }
            get { return txtTitle.ReadOnly; }
        }
        public UCTextView()
        {
            InitializeComponent();
        }
    }
}

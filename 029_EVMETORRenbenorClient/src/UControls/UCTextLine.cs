using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 单行文本（单号、备注等表头栏位）：文本框下画一条线
    /// </summary>
    public partial class UCTextLine : UserControl
    {
        public UCTextLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文本值
        /// </summary>
        public string Value
        {
            set
            {
                txtValue.Text = value;
            }
            get
            {
                return txtValue.Text;
            }
        }

        /// <summary>
        /// 文本（同Value）
        /// </summary>
        public override string Text
        {
            set
            {
                Value = value;
            }
            get
            {
                return Value;
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool isReadOnly
        {
            set
            {
                txtValue.ReadOnly = value;
            }
            get
            {
                return txtValue.ReadOnly;
            }
        }

        /// <summary>
        /// 文本字体
        /// </summary>
        public Font TextFont
        {
            set
            {
                txtValue.Font = value;
            }
            get
            {
                return txtValue.Font;
            }
        }

        /// <summary>
        /// 控件宽度
        /// </summary>
        public int CtlWidth
        {
            set
            {
                txtValue.Width = value;
            }
            get
            {
                return txtValue.Width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Gray, txtValue.Left, txtValue.Bottom + 1, txtValue.Right, txtValue.Bottom + 1);
        }
    }
}

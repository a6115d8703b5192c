using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// 文本框:无内容且未获得焦点时显示水印文字,可画指定颜色和粗细的边框,按ControlType限制输入
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// 输入内容的类型
        /// </summary>
        public enum RegexType
        {
            /// <summary>
            /// 不限制
            /// </summary>
            Custom,
            /// <summary>
            /// 数字(可带小数点和负号)
            /// </summary>
            Number,
            /// <summary>
            /// 普通字符串
            /// </summary>
            PublicString,
        }

        private string _waterMarkText = string.Empty;
        private Color _waterMarkTextColor = Color.Gray;
        private Color _borderColor = Color.Empty;
        private float _borderWeight = 1;

        [DefaultValue("")]
        public string WaterMarkText
        {
            get { return _waterMarkText; }
            set { _waterMarkText = value ?? string.Empty; Invalidate(); }
        }

        public Color WaterMarkTextColor
        {
            get { return _waterMarkTextColor; }
            set { _waterMarkTextColor = value; Invalidate(); }
        }

        /// <summary>
        /// 边框颜色(Empty时不画)
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        [DefaultValue(1F)]
        public float BorderWeight
        {
            get { return _borderWeight; }
            set { _borderWeight = value; Invalidate(); }
        }

        [DefaultValue(RegexType.Custom)]
        public RegexType ControlType { get; set; }

        /// <summary>
        /// 输入类型的说明
        /// </summary>
        public string ControlTypeText
        {
            get
            {
                switch (ControlType)
                {
                    case RegexType.Number:
                        return "数字";
                    case RegexType.PublicString:
                        return "字符串";
                    default:
                        return string.Empty;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ControlType == RegexType.Number && !char.IsControl(e.KeyChar))
            {
                bool ok = char.IsDigit(e.KeyChar)
                    || (e.KeyChar == '.' && !this.Text.Contains("."))
                    || (e.KeyChar == '-' && this.SelectionStart == 0 && !this.Text.Contains("-"));
                if (!ok)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WM_PAINT)
            {
                return;
            }
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                if (this.TextLength == 0 && !this.Focused && !string.IsNullOrEmpty(_waterMarkText))
                {
                    TextRenderer.DrawText(g, _waterMarkText, this.Font, this.ClientRectangle, _waterMarkTextColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }
                if (_borderColor != Color.Empty && _borderWeight > 0)
                {
                    using (var pen = new Pen(_borderColor, _borderWeight))
                    {
                        g.DrawRectangle(pen, 0, 0, this.Width - _borderWeight, this.Height - _borderWeight);
                    }
                }
            }
        }
    }
}

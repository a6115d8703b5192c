using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale.UI
{
    /// <summary>
    /// 为空时显示灰色提示文字的输入框
    /// </summary>
    public class PlaceholderTextBox : TextBox
    {
        private string _placeholderText = string.Empty;

        /// <summary>
        /// 提示文字
        /// </summary>
        public string PlaceholderText
        {
            get { return _placeholderText; }
            set
            {
                _placeholderText = value ?? string.Empty;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the hint is drawn over the empty box once the box has painted itself.
            if (m.Msg == 0x000F && string.IsNullOrEmpty(this.Text) && !string.IsNullOrEmpty(_placeholderText))
            {
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    TextRenderer.DrawText(g, _placeholderText, this.Font, this.ClientRectangle, SystemColors.GrayText,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}

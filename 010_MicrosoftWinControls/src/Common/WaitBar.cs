using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 等待栏：在容器中间放一个带文字的进度条，Hide 时移走。每个容器最多一个。
    /// </summary>
    public static class WaitBar
    {
        private const string BarName = "__WaitBar";

        /// <summary>
        /// 在 _parent 中显示等待栏；_maximum 为 0 或 _isShowValue 为假时进度条滚动显示
        /// </summary>
        public static void Show(string _text, int _maximum, int _value, Control _parent, Color _backColor, bool _isShowValue)
        {
            if (_parent == null) return;
            Panel bar = _parent.Controls[BarName] as Panel;
            if (bar == null)
            {
                bar = new Panel { Name = BarName, Size = new Size(260, 56), BackColor = _backColor, BorderStyle = BorderStyle.FixedSingle };
                bar.Controls.Add(new ProgressBar { Name = "progress", Dock = DockStyle.Bottom, Height = 18 });
                bar.Controls.Add(new Label { Name = "text", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                _parent.Controls.Add(bar);
            }
            ProgressBar progress = (ProgressBar)bar.Controls["progress"];
            if (_isShowValue && _maximum > 0)
            {
                progress.Style = ProgressBarStyle.Continuous;
                progress.Maximum = _maximum;
                progress.Value = System.Math.Max(0, System.Math.Min(_value, _maximum));
            }
            else
            {
                progress.Style = ProgressBarStyle.Marquee;
            }
            bar.Controls["text"].Text = _text;
            bar.Location = new Point((_parent.ClientSize.Width - bar.Width) / 2, (_parent.ClientSize.Height - bar.Height) / 2);
            bar.Visible = true;
            bar.BringToFront();
            bar.Refresh();
        }

        /// <summary>
        /// 移走 _parent 中的等待栏
        /// </summary>
        public static void Hide(Control _parent)
        {
            if (_parent == null) return;
            Control bar = _parent.Controls[BarName];
            if (bar == null) return;
            _parent.Controls.Remove(bar);
            bar.Dispose();
        }
    }
}

using System;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 延时提示框: shows a message and closes itself once the given seconds have passed (or when
    /// the user closes it).
    /// </summary>
    public class TimingMessageBox : Form
    {
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private readonly Label _lblInfo;
        private readonly string _info;
        private int _seconds;

        public TimingMessageBox(int seconds, string info, string title)
        {
            _seconds = seconds;
            _info = info;
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new System.Drawing.Size(400, 150);
            _lblInfo = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(_lblInfo);
            ShowRemaining();
            _timer.Tick += (s, e) =>
            {
                if (--_seconds <= 0)
                {
                    _timer.Stop();
                    Close();
                    return;
                }
                ShowRemaining();
            };
            Shown += (s, e) => _timer.Start();
            FormClosed += (s, e) => _timer.Dispose();
        }

        private void ShowRemaining()
        {
            _lblInfo.Text = string.Format("{0}\r\n\r\n({1}秒后关闭)", _info, _seconds);
        }
    }
}

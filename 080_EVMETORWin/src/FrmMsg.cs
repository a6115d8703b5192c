using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// 定时关闭的消息框:显示消息,time秒后自动关闭,也可点确定关闭
    /// </summary>
    public class FrmMsg : FrmBase
    {
        private readonly Label _lblMsg = new Label();
        private readonly Button _btnOk = new Button();
        private readonly Timer _timer = new Timer();
        private int _remain;

        public FrmMsg(string msg, int time, string title)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ClientSize = new Size(360, 160);
            _lblMsg.Dock = DockStyle.Fill;
            _lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            _btnOk.Dock = DockStyle.Bottom;
            _btnOk.Height = 36;
            _btnOk.Click += (s, e) => this.Close();
            this.Controls.Add(_lblMsg);
            this.Controls.Add(_btnOk);
            this.AcceptButton = _btnOk;
            _timer.Interval = 1000;
            _timer.Tick += Timer_Tick;
            this.FormClosing += (s, e) => _timer.Stop();
            ShowMessge(msg, time, title);
        }

        /// <summary>
        /// 重设消息、关闭秒数与标题
        /// </summary>
        public void ShowMessge(string msg, int time, string title)
        {
            _lblMsg.Text = msg;
            this.Text = title;
            _remain = time;
            _btnOk.Text = string.Format("确定({0})", _remain);
            _timer.Stop();
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _remain--;
            _btnOk.Text = string.Format("确定({0})", _remain);
            if (_remain <= 0)
            {
                _timer.Stop();
                this.Close();
            }
        }
    }
}

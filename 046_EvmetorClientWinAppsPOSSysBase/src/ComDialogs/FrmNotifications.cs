using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 提示的类别（调用方未指定具体类别）
    /// </summary>
    public enum enmType
    {
    }

    /// <summary>
    /// 提示窗体：在屏幕右下角显示一条提示，几秒后自动关闭
    /// </summary>
    public class FrmNotifications : Form
    {
        /// <summary>
        /// 显示时长（毫秒）
        /// </summary>
        private const int m_showTime = 3000;

        private readonly Label lblMessage = new Label();
        private readonly Timer m_timer = new Timer();

        public FrmNotifications()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.Size = new Size(320, 80);

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.ForeColor = Color.White;
            lblMessage.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblMessage);

            m_timer.Interval = m_showTime;
            m_timer.Tick += (s, e) => { m_timer.Stop(); this.Close(); };
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="_msg">提示语</param>
        /// <param name="_type">类别</param>
        public void showAlert(string _msg, enmType _type)
        {
            lblMessage.Text = _msg;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width - 10, area.Bottom - this.Height - 10);
            this.Show();
            m_timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

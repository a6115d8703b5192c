using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 提示条：居中显示一条提示，停留指定秒数后自动关闭。Instance 为共用的提示条（不阻塞），
    /// 以构造参数新建的实例用 ShowDialog 阻塞显示。
    /// </summary>
    public class FrmTip : Form
    {
        private static FrmTip m_instance;
        protected readonly Label lblPrompt = new Label();
        protected readonly Label lblNote = new Label();
        private readonly Timer m_timer = new Timer();
        private int m_stayTimer;

        public FrmTip()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.Size = new Size(420, 90);
            lblNote.Dock = DockStyle.Bottom;
            lblNote.Height = 30;
            lblNote.Visible = false;
            lblPrompt.Dock = DockStyle.Fill;
            lblPrompt.ForeColor = lblNote.ForeColor = Color.White;
            lblPrompt.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblPrompt.TextAlign = lblNote.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblPrompt);
            this.Controls.Add(lblNote);
            m_timer.Interval = 1000;
            m_timer.Tick += Timer_Tick;
            this.Click += (s, e) => CloseTip();
            lblPrompt.Click += (s, e) => CloseTip();
            this.Shown += (s, e) => { if (m_stayTimer > 0) m_timer.Start(); };
        }

        /// <summary>新建一个阻塞显示的提示条</summary>
        public FrmTip(string _prompt, int _stayTimer) : this()
        {
            Prompt = _prompt;
            m_stayTimer = _stayTimer;
        }

        /// <summary>共用的提示条</summary>
        public static FrmTip Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FrmTip();
                return m_instance;
            }
        }

        public string Prompt { get { return lblPrompt.Text; } set { lblPrompt.Text = value; } }

        /// <summary>显示提示条，_stayTimer 秒后隐藏</summary>
        public void ShowForm(int _stayTimer)
        {
            m_timer.Stop();
            m_stayTimer = _stayTimer;
            if (!this.Visible)
                this.Show();
            this.BringToFront();
            m_timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_stayTimer--;
            if (m_stayTimer <= 0)
                CloseTip();
        }

        private void CloseTip()
        {
            m_timer.Stop();
            if (this.Modal)
                this.Close();
            else
                this.Hide();
        }
    }

    /// <summary>
    /// 通知条：提示语与备注，停留指定秒数后自动隐藏（共用实例）
    /// </summary>
    public class FrmNoticeTip : FrmTip
    {
        private static FrmNoticeTip m_instance;

        public FrmNoticeTip()
        {
            this.Height = 120;
        }

        public FrmNoticeTip(string _prompt, string _note, int _stayTimer) : base(_prompt, _stayTimer)
        {
            this.Height = 120;
            Note = _note;
        }

        public new static FrmNoticeTip Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FrmNoticeTip();
                return m_instance;
            }
        }

        public string Note
        {
            get { return lblNote.Text; }
            set { lblNote.Text = value; lblNote.Visible = !string.IsNullOrEmpty(value); }
        }
    }

    /// <summary>
    /// 阻塞显示的通知条：提示语与备注，停留指定秒数后关闭
    /// </summary>
    public class FrmNoticeTip1 : FrmNoticeTip
    {
        public FrmNoticeTip1(string _prompt, string _note, int _stayTimer) : base(_prompt, _note, _stayTimer)
        {
        }
    }
}

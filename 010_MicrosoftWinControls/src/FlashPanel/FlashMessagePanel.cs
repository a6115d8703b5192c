/*
 * A message strip made of a label, an optional icon and an optional close button. ShowMessage sets
 * the text, ResetFace sizes the control to fit it, and the strip becomes visible. In timed use,
 * timer1 hides it again on its first tick. The strip hides itself on Load at runtime, and
 * m_lastmsg is cleared whenever it becomes invisible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls;


namespace Microsoft.WinControls.Default.FlashPanel
{
    public partial class FlashMessagePanel : UserControl
    {
        string m_lastmsg = "";
        private bool m_isShowIcon = false;
        private bool m_isShowClose = false;
        private bool m_isDynamicShow = true;
        public FlashMessagePanel()
        {
            InitializeComponent();
            // Clears the "flash panel" placeholder text set in the designer.
            if (!DesignMode) lblMessage.Text = "";
            ResetFace();
        }
        public bool IsShowIcon
        {
            get { return this.m_isShowIcon; }
            set { this.m_isShowIcon = value; ResetFace(); }
        }

        public bool IsShowClose
        {
            get { return this.m_isShowClose; }
            // Sets visibility directly. ResetFace also reapplies this flag at its end.
            set { this.m_isShowClose = value; CloseButton.Visible = value; }
        }

        public bool IsDynamicShow
        {
            get { return this.m_isDynamicShow; }
            set { this.m_isDynamicShow = value; }
        }

        /// <summary>
        /// 圆角外观、按消息自动调整大小（设计器设置；都关闭时按面板自身的外观与大小显示）
        /// </summary>
        public bool IsApplyArcStyle { get; set; }

        public bool IsAutoSize { get; set; }

        

        private void flashMessagePanel_load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // At runtime the panel starts hidden and appears only through ShowMessage.
                this.Visible = false;
            }
            if (!IsShowIcon)
            {
                this.icon.Visible = false;
            }

            this.CloseButton.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(Properties.Resources.close3);

            CloseButton.BringToFront();
            ResetFace();
        }

        private void flashMessagePanel_visibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) m_lastmsg = "";
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResetFace();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.Visible = false;
            // The timer is one-shot: it hides the panel on the first tick and then stops.
            timer1.Stop();
        }

        /// <summary>
        /// 消息显示
        /// </summary>
        /// <param name="_message">消息内容</param>
        /// <param name="_mseconds">显示时长（毫秒）</param>
        public void ShowMessage(string _message, int _mseconds = 5000)
        {
            m_lastmsg = _message;
            // A null or empty message hides the panel instead of showing it.
            if (string.IsNullOrEmpty(_message))
            {
                this.Visible = false;
            }
            else if (!IsDynamicShow)
            {
                this.Visible = true;
                this.lblMessage.Text = _message;
                ResetFace();
            }
            else
            {
                // A value of 0 becomes 3000 ms. A negative value shows the message with no timer,
                // so it stays visible.
                _mseconds = _mseconds == 0 ? 3000 : _mseconds;
                if (_mseconds > 0)
                    timer1.Interval = _mseconds;

                this.lblMessage.Text = _message;
                ResetFace();

                this.Visible = true;
                if (_mseconds > 0) timer1.Start();
            }
        }

        public void ShowMessage(string _message, FlashMessageIconType _icon, int _mseconds = 3000)
        {
            if (IsShowIcon)this.icon.BackgroundImage = global::Microsoft.WinControls.Properties.Resources.tip1;
            // The defaults are the reverse of the other overload: 3000 ms when omitted and 5000 ms
            // for 0. This overload shows even an empty message and ignores IsDynamicShow.
            _mseconds = _mseconds == 0 ? 5000 : _mseconds;
            if (_mseconds > 0) 
                timer1.Interval = _mseconds;

            this.lblMessage.Text = _message;
            ResetFace();

            this.Visible = true;

            if (_mseconds > 0) timer1.Start();
            m_lastmsg = _message;
        }

        private void ResetFace()
        {
            icon.Width = 20;
            icon.Visible = IsShowIcon;
            CloseButton.Width = 40;
            CloseButton.Left = this.Width - CloseButton.Width - 2;
            Graphics g = this.CreateGraphics();
            int width = (int)g.MeasureString(this.lblMessage.Text,this.Font).Width;
            int iconwidth = IsShowIcon ? icon.Width : 0;

            // The width is the icon width (20 when shown), plus the measured text width, plus the
            // close button width of 40, plus 10. For example, 100-pixel text with the icon gives
            // 170. Setting Width raises OnSizeChanged, which calls this method again; the same
            // text produces the same width, so the second pass makes no further size change.
            this.Width = iconwidth + width + CloseButton.Width + 10;
            icon.BringToFront();
            lblMessage.BringToFront();
            CloseButton.BringToFront();
            CloseButton.Visible = IsShowClose;
        }
    }

    public enum FlashMessageIconType
    {
        Tip,Info,Warn,Error
    }
}

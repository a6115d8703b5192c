using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model.Sys;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 主界面右侧的功能列表("更多功能"、"每日提醒"): a title over one link per entry. Each link
    /// carries its FuncMode in Tag and is handed to ClientClick as the sender.
    /// </summary>
    public class UCOtherFunc : UserControl
    {
        private readonly Label lblTitle;
        private readonly FlowLayoutPanel pnlList;

        /// <summary>
        /// Sender is the clicked link, whose Tag holds the FuncMode to open (null: no grant).
        /// </summary>
        public event EventHandler ClientClick;

        public UCOtherFunc()
        {
            this.pnlList = new FlowLayoutPanel();
            this.pnlList.Dock = DockStyle.Fill;
            this.pnlList.FlowDirection = FlowDirection.TopDown;
            this.pnlList.WrapContents = false;
            this.pnlList.AutoScroll = true;
            this.pnlList.Padding = new Padding(12, 4, 4, 4);
            this.lblTitle = new Label();
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Height = 28;
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Font = new Font(this.Font.FontFamily, 10.5f, FontStyle.Bold);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.lblTitle);
        }

        /// <summary>标题</summary>
        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        /// <summary>
        /// 其他功能: one link per function, named by its FuncName.
        /// </summary>
        public void SetOtherFunc(IEnumerable<FuncMode> listFunc)
        {
            this.pnlList.Controls.Clear();
            if (listFunc == null) return;
            foreach (FuncMode mode in listFunc)
            {
                AddLink(mode.FuncName, mode);
            }
        }

        /// <summary>
        /// 每日提醒: one link per alert, "name(count)", each opening the alert function.
        /// </summary>
        public void SetAlertFunc(IEnumerable<AlertEntity> listAlert, FuncMode alertFunc)
        {
            this.pnlList.Controls.Clear();
            if (listAlert == null) return;
            foreach (AlertEntity alert in listAlert)
            {
                AddLink(alert.AlertName + "(" + alert.AlertNum + ")", alertFunc);
            }
        }

        private void AddLink(string text, FuncMode mode)
        {
            var link = new LinkLabel();
            link.AutoSize = true;
            link.Margin = new Padding(0, 4, 0, 4);
            link.LinkBehavior = LinkBehavior.HoverUnderline;
            link.Text = text;
            link.Tag = mode;
            link.Click += (s, e) =>
            {
                if (ClientClick != null) ClientClick(s, e);
            };
            this.pnlList.Controls.Add(link);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 主界面右上角的窗口按钮: 菜单、最小化、关闭. StautsClick reports which one was pressed: the
    /// sender is the string "func", "min" or "close".
    /// </summary>
    public class UCWinStatus2 : UserControl
    {
        public event EventHandler StautsClick;

        public UCWinStatus2()
        {
            var pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Fill;
            pnl.FlowDirection = FlowDirection.RightToLeft;
            pnl.WrapContents = false;
            pnl.Margin = new Padding(0);
            pnl.Padding = new Padding(0);
            pnl.Controls.Add(NewButton("close", "×", "关闭"));
            pnl.Controls.Add(NewButton("min", "－", "最小化"));
            pnl.Controls.Add(NewButton("func", "▼", "菜单"));
            this.Controls.Add(pnl);
        }

        private Label NewButton(string name, string text, string tip)
        {
            var btn = new Label();
            btn.Name = name;
            btn.Text = text;
            btn.Size = new Size(20, 20);
            btn.Margin = new Padding(0, 2, 1, 0);
            btn.TextAlign = ContentAlignment.MiddleCenter;
            btn.Cursor = Cursors.Hand;
            new ToolTip().SetToolTip(btn, tip);
            btn.Click += (s, e) =>
            {
                if (StautsClick != null) StautsClick(name, e);
            };
            return btn;
        }
    }
}

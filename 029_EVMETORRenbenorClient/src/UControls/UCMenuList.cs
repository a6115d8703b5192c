using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 主界面的下拉菜单(窗口按钮"func"打开): 最新产品、系统注册、关于本系统. FuncClick's sender is
    /// the pressed ButtonForPos; the main form reads its MyText.
    /// </summary>
    public class UCMenuList : UserControl
    {
        private static readonly string[] Items = { "最新产品", "系统注册", "关于本系统" };

        public event EventHandler FuncClick;

        public UCMenuList()
        {
            var pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Fill;
            pnl.FlowDirection = FlowDirection.TopDown;
            pnl.WrapContents = false;
            pnl.Margin = new Padding(0);
            pnl.Padding = new Padding(1);
            pnl.BackColor = Color.WhiteSmoke;
            foreach (string text in Items)
            {
                var btn = new ButtonForPos();
                btn.MyText = text;
                btn.Size = new Size(121, 25);
                btn.Margin = new Padding(0, 0, 0, 1);
                btn.Click += (s, e) =>
                {
                    if (FuncClick != null) FuncClick(s, e);
                };
                pnl.Controls.Add(btn);
            }
            this.Controls.Add(pnl);
        }
    }
}

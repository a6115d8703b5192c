/*
 * A flicker-reducing list view: it turns on double buffering and notify messages, then drops the
 * erase-background message in OnNotifyMessage while passing every other message on.
 */
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 去除滚动时的闪烁
    /// </summary>
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer |
                           ControlStyles.AllPaintingInWmPaint, true);
            //用来屏蔽掉listview的WM_ERASEBKGND消息以防止listview控件滚动条滚动时闪烁
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }
        protected override void OnNotifyMessage(Message m)
        {
            //屏蔽掉listview的WM_ERASEBKGND消息以防listview滚动条滚动时闪烁
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}

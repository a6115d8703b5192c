using System.Windows.Forms;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// 监听应用程序的鼠标按下消息（客户区和非客户区），用来在弹出面板外点击时关闭面板
    /// </summary>
    public class MessageFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;

        public MouseEvent MouseClickEvent;

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                    if (MouseClickEvent != null)
                    {
                        MouseClickEvent();
                    }
                    break;
            }
            // The click still reaches its control.
            return false;
        }
    }
}

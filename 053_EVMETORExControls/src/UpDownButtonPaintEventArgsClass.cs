using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 绘制上下按钮时的事件数据
    /// </summary>
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
        }
    }
}

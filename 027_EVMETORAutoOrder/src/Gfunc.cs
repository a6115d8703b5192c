using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder
{
    /// <summary>
    /// 自助点餐界面的公用函数:底色、屏幕尺寸、字体、圆角
    /// </summary>
    public static class Gfunc
    {
        /// <summary>
        /// 自助界面的底色(登录界面设计时的底色)
        /// </summary>
        public static Color DefaultBackColor
        {
            get { return Color.FromArgb(249, 204, 86); }
        }

        /// <summary>
        /// 屏幕宽度
        /// </summary>
        public static int GetScreenWidth()
        {
            return Screen.PrimaryScreen.Bounds.Width;
        }

        /// <summary>
        /// 自助界面可用的高度(除任务栏)
        /// </summary>
        public static int GetAutoScreenHeight()
        {
            return Screen.PrimaryScreen.WorkingArea.Height;
        }

        /// <summary>
        /// 粗体字:宽屏(1280及以上)用bigSize,否则用smallSize
        /// </summary>
        public static Font GetBoldFont(float bigSize, float smallSize)
        {
            return new Font("微软雅黑", GetScreenWidth() >= 1280 ? bigSize : smallSize, FontStyle.Bold);
        }

        /// <summary>
        /// 把控件裁成圆角矩形
        /// </summary>
        public static void SetControlRoundRectRgn(Control control, int radius)
        {
            int d = radius * 2;
            var path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(control.Width - d, 0, d, d, 270, 90);
            path.AddArc(control.Width - d, control.Height - d, d, d, 0, 90);
            path.AddArc(0, control.Height - d, d, d, 90, 90);
            path.CloseFigure();
            control.Region = new Region(path);
        }
    }
}

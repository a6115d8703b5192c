using System.Drawing;

namespace GalriNex.Properties
{
    /// <summary>支付窗口的图片；图稿不在库中，用空白占位图。</summary>
    internal static class Resources
    {
        internal static Bitmap 取消_1
        {
            get { return new Bitmap(1, 1); }
        }
    }
}

using System.Drawing;

namespace ObneNex.Properties
{
    /// <summary>支付宝客户端窗口的图片；图稿不在库中，用空白占位图。</summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        internal static Bitmap 交易商户框 { get { return Blank(); } }
        internal static Bitmap 付款码 { get { return Blank(); } }
        internal static Bitmap 关闭 { get { return Blank(); } }
        internal static Bitmap 取消 { get { return Blank(); } }
        internal static Bitmap 支付宝0_1_ { get { return Blank(); } }
        internal static Bitmap 支付宝1 { get { return Blank(); } }
        internal static Bitmap 支付宝_取消 { get { return Blank(); } }
        internal static Bitmap 支付宝_取消_正常 { get { return Blank(); } }
        internal static Bitmap 支付宝_确定 { get { return Blank(); } }
        internal static Bitmap 核销 { get { return Blank(); } }
        internal static Bitmap 语音关闭_01 { get { return Blank(); } }
        internal static Bitmap 语音打开_02 { get { return Blank(); } }
        internal static Bitmap 返回 { get { return Blank(); } }
        internal static Bitmap 键盘按钮2 { get { return Blank(); } }
    }
}

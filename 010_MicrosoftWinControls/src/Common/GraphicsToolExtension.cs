using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// GraphicsTool 的扩展形式
    /// </summary>
    public static class GraphicsToolExtension
    {
        /// <summary>
        /// 图片的字节流（见 GraphicsTool.GetBytes）
        /// </summary>
        public static byte[] GetBytes(this Image _img)
        {
            return GraphicsTool.GetBytes(_img);
        }
    }
}

using System.Windows.Forms;

namespace Microsoft.WinControls.Default.FlashPanel
{
    /// <summary>
    /// 信息图形类型
    /// </summary>
    public enum FlashMessageIconType
    {
        /// <summary>
        /// 提示
        /// </summary>
        Tip
    }
}

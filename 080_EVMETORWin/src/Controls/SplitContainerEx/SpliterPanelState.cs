/*
 * An internal two-state panel flag; Collapsed is zero and so is the default.
 */
namespace EVMETOR.Win.Controls.SplitContainerEx
{
    /// <summary>
    /// 面板状态
    /// </summary>
    internal enum SpliterPanelState
    {
        Collapsed,
        Expanded
    }
}

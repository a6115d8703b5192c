/*
 * Selects which of the two panels is collapsed; None is zero and means neither.
 */
namespace EVMETOR.Win.Controls.SplitContainerEx
{
    /// <summary>
    /// 折叠的面板
    /// </summary>
    public enum CollapsePanel
    {
        None,
        Panel1,
        Panel2,
    }
}

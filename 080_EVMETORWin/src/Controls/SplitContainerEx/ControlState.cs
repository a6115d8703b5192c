/*
 * A public four-value state enum, separate from the internal ControlState in EVMETOR.Win.Controls.
 */
namespace EVMETOR.Win.Controls.SplitContainerEx
{
    /// <summary>
    /// 控件状态
    /// </summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }
}

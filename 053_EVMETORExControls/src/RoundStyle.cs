/*
 * Six choices: no rounding, all corners, or one of four sides.
 */
namespace EVMETOR.ExControls
{
    /// <summary>
    /// 指定控件的哪部分是弧形的
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
    }
}

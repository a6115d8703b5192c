/*
 * Lists arrow directions, including the two-way LeftRight and UpDown; None is the zero default.
 */
namespace EVMETOR.Win.Controls.SplitContainerEx
{
    /// <summary>
    /// 箭头方向
    /// </summary>
    public enum ThumbArrowDirection
    {
        None,
        Left,
        Right,
        Up,
        Down,
        LeftRight,
        UpDown
    }
}

/*
 * Horizontal alignment with five names but only three values: Left and ControlLeft are 0, Right
 * and AroundRight are 1, and Center is 2.
 */
namespace Microsoft.WinControls.Common
{
    public enum FormHorizontalAlign
    {
        Left,
        Right,
        /// <summary>靠右（Right 的另一名称）</summary>
        AroundRight = Right,
        /// <summary>与控件居中对齐</summary>
        Center,
        ControlLeft = Left
    }
}

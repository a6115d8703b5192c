/*
 * Vertical alignment with two distinct values: Top is 0, while Bottom, AroundBottom and OutBottom
 * are all 1.
 */
namespace Microsoft.WinControls.Common
{
    public enum FormVerticalAlign
    {
        Top,
        Bottom,
        /// <summary>靠下（Bottom 的另一名称）</summary>
        AroundBottom = Bottom,
        OutBottom = Bottom
    }
}

/*
 * Arrow orientation: None (0) is the unset value, then Vertical and Horizontal.
 */
namespace Microsoft.WinControls.Default.SplitArrow
{
    public enum ArrowDirection
    {
        None,
        Vertical,
        Horizontal
    }
}

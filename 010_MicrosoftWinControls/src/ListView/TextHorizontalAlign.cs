/*
 * Horizontal text alignment. None (0) is the unset value and comes before Left.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum TextHorizontalAlign
    {
        None,
        Left,
        Center,
        Right
    }
}

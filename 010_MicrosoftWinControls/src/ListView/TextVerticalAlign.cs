/*
 * Vertical text alignment. None (0) is the unset value and comes before Top.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum TextVerticalAlign
    {
        None,
        Top,
        Middle,
        Bottom
    }
}

/*
 * Paging direction: Up (0), the unset value, or Down (1).
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum PageDiction
    {
        Up,
        Down
    }
}

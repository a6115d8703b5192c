/*
 * Two grid view modes: Default (0), the unset value, and ListView (1).
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    public enum GridViewMode
    {
        Default,
        ListView
    }
}

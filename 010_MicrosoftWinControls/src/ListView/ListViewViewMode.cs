/*
 * Three list view modes: Text (0), the unset value, then Picture and Grid.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum ListViewViewMode
    {
        Text,
        Picture,
        Grid
    }
}

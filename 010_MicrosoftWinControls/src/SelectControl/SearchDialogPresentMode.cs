/*
 * Search dialog presentation: None (0), the unset value, Static, or Dynamic.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public enum SearchDialogPresentMode
    {
        None,
        Static,
        Dynamic
    }
}

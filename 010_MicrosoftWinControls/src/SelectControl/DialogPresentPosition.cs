/*
 * Dialog placement: DropdownList (0), the unset value, or ScreenCetner (1).
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public enum DialogPresentPosition
    {
        DropdownList,
        ScreenCetner
    }
}

/*
 * Trigger choice: None (0), the unset value, Click, or DoubleClick.
 */
namespace Microsoft.WinControls.Default.PictureBrowser
{
    public enum ShowOrginalTriggerMode
    {
        None,
        Click,
        DoubleClick
    }
}

/*
 * Title bar state: normal (0), the unset value, or click (1).
 */
namespace Microsoft.WinControls.Default.TitleBars
{
    public enum TitleBarStatus
    {
        normal,
        click
    }
}

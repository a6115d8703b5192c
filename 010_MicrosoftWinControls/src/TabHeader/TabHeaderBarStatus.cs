/*
 * Tab header state: normal (0), the unset value, or click (1).
 */
namespace Microsoft.WinControls.Default.TabHeader
{
    public enum TabHeaderBarStatus
    {
        normal,
        click
    }
}

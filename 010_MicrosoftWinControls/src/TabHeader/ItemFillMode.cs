/*
 * Two item fill modes: Fixed (0), the unset value, and Fill (1).
 */
namespace Microsoft.WinControls.Default.TabHeader
{
    public enum ItemFillMode
    {
        Fixed,
        Fill
    }
}

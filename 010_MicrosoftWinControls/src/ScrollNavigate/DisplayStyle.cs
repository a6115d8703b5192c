/*
 * Two display styles: Arrow (0), the unset value, and More (1).
 */
namespace Microsoft.WinControls.Default.ScrollNavigate
{
    public enum DisplayStyle
    {
        Arrow,
        More
    }
}

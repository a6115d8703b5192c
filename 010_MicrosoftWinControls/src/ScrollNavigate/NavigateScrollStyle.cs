/*
 * Single scroll style, Flat, which is also the unset value 0.
 */
namespace Microsoft.WinControls.Default.ScrollNavigate
{
    public enum NavigateScrollStyle
    {
        Flat
    }
}

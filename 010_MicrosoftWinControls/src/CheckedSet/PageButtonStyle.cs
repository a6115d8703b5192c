/*
 * Two page button styles: Text (0), the unset value, and ArrowSmaller (1).
 */
namespace Microsoft.WinControls.CheckedSet
{
    public enum PageButtonStyle
    {
        Text,
        ArrowSmaller
    }
}

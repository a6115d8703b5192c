/*
 * Two page arrow sizes, separate from the CheckedSet enum with the same name.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum PageButtonStyle
    {
        ArrowSmaller,
        ArrowLarger
    }
}

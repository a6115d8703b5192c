/*
 * Choice of Width (0), Height (1) or Size (2) for a size adjustment.
 */
namespace Microsoft.WinControls.Designers
{
    public enum AdjustSizeType
    {
        Width,
        Height,
        Size
    }
}

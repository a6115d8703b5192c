/*
 * Two arrangement directions: Vertical is 0, the unset value, and Horizontal is 1.
 */
namespace Microsoft.WinControls.CheckedSet
{
    public enum CheckedArrangeMode
    {
        Vertical,
        Horizontal
    }
}

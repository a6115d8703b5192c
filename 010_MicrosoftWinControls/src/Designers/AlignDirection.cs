/*
 * Four alignment edges: Top is 0, then Bottom, Left and Right.
 */
namespace Microsoft.WinControls.Designers
{
    public enum AlignDirection
    {
        Top,
        Bottom,
        Left,
        Right
    }
}

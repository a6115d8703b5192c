/*
 * Declares the delegate that paints marking on a tab header bar from mark data.
 */
namespace Microsoft.WinControls.Default.TabHeader
{
    public delegate void PaintMarkingHandler(TabHeaderBar _tab, TabHeaderMarkData _markData);
}

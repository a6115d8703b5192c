/*
 * Callback naming the source TitleBar and target TitleBar of a drag-drop.
 */
namespace Microsoft.WinControls.Default.TitleBars
{
    public delegate void DragDropHandler(TitleBar _srcBar, TitleBar _targetBar);
}

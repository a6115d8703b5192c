/*
 * TitleBar aliases TabHeaderBar, so the drag-drop delegate takes a source bar and a target bar.
 */
using TitleBar = Microsoft.WinControls.Default.TabHeader.TabHeaderBar;

namespace Microsoft.WinControls.Default.TitleBars
{
    public delegate void DragDropHandler(TitleBar _srcBar, TitleBar _targetBar);
}

/*
 * Callback given a TabHeaderBar and a TabHeaderMarkData, returning nothing.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.TabHeader
{
    public delegate void PaintMarkingHandler(TabHeaderBar _tab, TabHeaderMarkData _markData);
}

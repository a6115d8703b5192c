/*
 * Callback handed a Form and a DataGridView, returning nothing.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    public delegate void InitFaceHandler(Form _dialog, DataGridView _dg);
}

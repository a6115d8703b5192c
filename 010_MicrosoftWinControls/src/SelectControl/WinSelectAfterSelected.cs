/*
 * Callback after a WinSelect selection, passing the sender and the selected data.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public delegate void WinSelectAfterSelected(WinSelect _sender, object _data);
}

/*
 * Declares the callback that passes a sender and a code string.
 */
namespace Microsoft.WinControls.Default.Device
{
    public delegate void ScanMonitorHandler(object sender, string _code);
}

/*
 * Callback delivering a code string together with its sender, returning nothing.
 */
namespace Microsoft.WinControls.Default.Device
{
    public delegate void ScanMonitorHandler(object sender,string _code);
}

/*
 * Declares a void handler that takes a sender and a PortDataReciveEventArgs.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API
{
    public delegate void PortDataReceivedEventHandle(object sender, PortDataReciveEventArgs e);
}

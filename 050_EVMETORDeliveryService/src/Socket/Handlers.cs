/*
 * Declares two delegate types, one taking OnlineStateChangeEventArgs and one taking BanEventArgs.
 */
using JALVINO.Client;

namespace EVMETOR.DeliveryService.Socket
{
    public delegate void SocketOnlineStateEventHandler(object sender, OnlineStateChangeEventArgs e);

    public delegate void SocketOnlineClientBandHandler(object sender, BanEventArgs e);
}

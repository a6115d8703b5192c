/*
 * Push order types; DeviceAuthorize is 1, so zero matches no member.
 */
using Evmetor.ShopERP.Server.ModelData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push
{
    public enum PushServerOrderType
    {
        DeviceAuthorize = 1
    }
}

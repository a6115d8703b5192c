namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
    /// <summary>
    /// OrderReadRequest.type 的取值:订单的已读回调为 0(与 CandaoProxy 的订单回调相同)。
    /// </summary>
    public enum CanDaoOrderReadCallBackType
    {
        订单 = 0
    }
}

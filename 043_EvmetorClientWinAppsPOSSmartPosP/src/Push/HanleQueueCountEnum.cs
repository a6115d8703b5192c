namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 表间订单的处理次数(WctTablePendingOrder.HandleCount):推送入表时已处理一次。
    /// </summary>
    public enum HanleQueueCountEnum
    {
        One = 1
    }
}

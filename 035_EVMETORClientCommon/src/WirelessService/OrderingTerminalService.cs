namespace EVMETOR.Client.Common.WirelessService
{
    /// <summary>
    /// 拍档专用相关接口
    /// </summary>
    public class OrderingTerminalService : IOrderingTerminalService
    {
    }
}

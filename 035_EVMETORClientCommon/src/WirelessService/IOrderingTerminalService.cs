namespace EVMETOR.Client.Common.WirelessService
{
    /// <summary>
    /// 拍档专用相关接口 (the contract OrderingTerminalService implements; it names no member yet)
    /// </summary>
    public interface IOrderingTerminalService
    {
    }
}

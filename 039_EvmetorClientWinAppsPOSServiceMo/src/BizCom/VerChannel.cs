/*
 * Release channel stored as a byte, where NULL is zero and so the default.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 版本发布渠道
    /// </summary>
    public enum VerChannel : byte
    {
        NULL = 0,
        PC = 1,
        WCT = 2
    }
}

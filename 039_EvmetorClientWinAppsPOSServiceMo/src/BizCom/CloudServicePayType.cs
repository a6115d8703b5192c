/*
 * Cloud service payment channel: none, Alipay or WeChat Pay, numbered 0 to 2.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    public enum CloudServicePayType
    {
        None = 0,
        Alipay = 1,
        Weixin = 2
    }
}

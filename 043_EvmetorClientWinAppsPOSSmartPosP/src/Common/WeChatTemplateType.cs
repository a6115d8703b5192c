namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 微信消息的模板类型(WeChatMessage.TemplateType)
    /// </summary>
    public enum WeChatTemplateType
    {
        接单成功通知 = 5,
        结账完成通知 = 17,
        TakeMeal = 18,
        消费成功通知 = (int)WeChatTemplateNo.消费成功,
    }
}

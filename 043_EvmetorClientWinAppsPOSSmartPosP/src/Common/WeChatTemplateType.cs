namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 微信消息的模板类型(WeChatMessage.TemplateType)。接单成功通知为 5,与其它外卖推送直接填写的数字相同;
    /// 消费成功通知是类目消息(字段为类目键),取 WeChatTemplateNo.消费成功;结账完成通知与取餐通知
    /// 没有调用方给出数字,接在 WeChatTemplateNo 的模板序号之后。
    /// </summary>
    public enum WeChatTemplateType
    {
        接单成功通知 = 5,
        结账完成通知 = 17,
        TakeMeal = 18,
        消费成功通知 = (int)WeChatTemplateNo.消费成功,
    }
}

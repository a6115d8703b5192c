using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// The Description attribute holds the template id key that is looked up for each value. The
    /// members have Chinese identifiers, and the numbers 0 to 2 are the values serialized, so keep
    /// them fixed.
    /// </summary>
    public enum WkbTemplateType
    {
        /// <summary>
        /// 下单成功通知
        /// </summary>
        [Description("TEMPLATE_ID_ORDER_PLACED")]
        下单成功通知 = 0,

        /// <summary>
        /// 取餐提醒
        /// </summary>
        [Description("TEMPLATE_ID_PICKUP_REMINDER")]
        取餐提醒 = 1,

        /// <summary>
        /// 取餐超时提醒
        /// </summary>
        [Description("TEMPLATE_ID_PICKUP_TIMEOUT")]
        取餐超时提醒 = 2,

        /// <summary>
        /// 取餐提醒(微外卖)
        /// </summary>
        TakeOut = 取餐提醒,

        /// <summary>
        /// 取餐啦(小程序外卖/点餐,字段与取餐提醒不同)
        /// </summary>
        TakeAway = 3
    }
}

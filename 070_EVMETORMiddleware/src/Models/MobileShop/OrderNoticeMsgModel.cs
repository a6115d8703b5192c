using System;

namespace EVMETOR.Middleware.Models.MobileShop
{
    /// <summary>
    /// 订单消息提醒
    /// </summary>
    [Serializable]
    public class OrderNoticeMsgModel
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public string DevId { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        ///短描述
        /// </summary>
        public string ShortContent { get; set; }
    }
}

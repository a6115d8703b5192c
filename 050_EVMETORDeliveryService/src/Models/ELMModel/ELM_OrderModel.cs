namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 响应饿了么请求的模型
    /// </summary>
    public  class ELMOrderResponseModel
    {
        /// <summary>
        /// 消息  SUCCESS 成功 ，FAIL 失败（可以填写如系统异常）
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// Push notice body: push_action chooses the handling, and each action fills only some of the
    /// other fields.
    /// </summary>
    public class ELMPushOrderModel
    {

        /// <summary>
        /// 消息状态：  new 新订单推送, 需响应消息 refund(1:发起退款, 3:撤销退款, 4:退款成功, 5:退款失败, 6:申请退款) change(2:订单配送状态变更) coso(11:用户取消) sett(9:订单完成结算) 需响应消息
        /// </summary>
        public string push_action { get; set; }
        /// <summary>
        /// 饿了么订单id
        /// </summary>
        public string eleme_order_ids { get; set; }
        /// <summary>
        /// Single order id; eleme_order_ids above is a separate field, so code should read
        /// whichever one the action fills.
        /// </summary>
        public string eleme_order_id { get; set; }
        /// <summary>
        /// 第三方订单号
        /// </summary>
        public string tp_order_id { get; set; }

        /// <summary>
        /// New order status carried by a status-change push; it may be null for other actions.
        /// </summary>
        public string new_status { get; set; }
        /// <summary>
        /// 商户自定义扩展信息
        /// </summary>
        public string extra { get; set; }
        /// <summary>
        /// 退款状态
        /// applied:已申请退款
        /// rejected:已拒绝
        /// arbitrating:仲裁中
        /// successful成功
        /// failed:退款失败
        /// 
        /// </summary>
        public string refund_status { get; set; }
    }
}

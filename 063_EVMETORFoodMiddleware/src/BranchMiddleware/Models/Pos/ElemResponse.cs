using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 列表返回基类
    /// </summary>
    /// <typeparam name="T">泛型类</typeparam>
    public class ElemResponse<T>
    {
        //响应Id
        public string id { get; set; }

        //返回结果集
        public List<T> result { get; set; }

        //错误信息
        public ElemError error { get; set; }
    }

    /// <summary>
    /// 订单基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ElemOrdrResponse<T>
    {
        //响应Id
        public string id { get; set; }

        //返回结果集
        public T result { get; set; }

        //错误信息
        public ElemError error { get; set; }
    }

    /// <summary>
    /// Names are lowercase so Newtonsoft.Json writes exactly these keys; renaming a property
    /// changes the payload.
    /// </summary>
    public class ElemDishAttribute
    {
        public string name { set; get; }

        public List<string> details { set; get; }
    }

    /// <summary>
    /// 取消订单推送
    /// </summary>
    public class ElemCancelOrder
    {
        /// <summary>
        /// updateTime stays a raw string, with no date parsing here.
        /// </summary>
        public string orderId { set; get; }

        public string state { set; get; }

        public string shopId { set; get; }

        public string updateTime { set; get; }

        /// <summary>
        /// role is an int, so a missing key leaves it 0.
        /// </summary>
        public int role { set; get; }
    }

    /// <summary>
    /// 退款订单推送
    /// </summary>
    public class ElemRefundOrder
    {
        /// <summary>
        /// totalPrice is a decimal, and goodsList is null when the message omits it.
        /// </summary>
        public string orderId { set; get; }

        public string refundStatus { set; get; }

        public string shopId { set; get; }

        public string updateTime { set; get; }

        public string reason { set; get; }

        public string state { set; get; }

        public string refundType { set; get; }

        public decimal totalPrice { set; get; }

        public List<ELemPartRefundGoods> goodsList { set; get; }
    }

    /// <summary>
    /// 订单参加的活动
    /// </summary>
    public class ElemOrderActivities
    {
        /// <summary>
        /// ID
        /// </summary>
        public long id { set; get; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public int categoryId { set; get; }

        /// <summary>
        /// 活动金额
        /// </summary>
        public decimal amount { set; get; }
    }

    /// <summary>
    /// Each property is named after one refund status value and holds it as a string. Nothing here
    /// restricts which strings are accepted.
    /// </summary>
    public class ElemOrderRefundStatus
    {
        /// <summary>
        /// 无退款。初始状态。
        /// </summary>
        public string noRefund { set; get; }

        /// <summary>
        /// 已申请。消费者已发起退款申请。
        /// </summary>
        public string applied { set; get; }

        /// <summary>
        /// 已驳回。商家已拒绝消费者的退款申请，如果消费者不申诉则超过一定时间退款申请会自动关闭。
        /// </summary>
        public string rejected { set; get; }

        /// <summary>
        /// 仲裁中。消费者在退款申请被拒绝后，发起的申诉。此时需要饿百平台来进行判责。
        /// </summary>
        public string arbitrating { set; get; }

        /// <summary>
        /// 已失败。消费者申诉失败。此状态等同于商家重新同意退款。
        /// </summary>
        public string failed { set; get; }

        /// <summary>
        /// 已成功。此状态等同于退款成功。
        /// </summary>
        public string successful { set; get; }
    }

    /// <summary>
    /// Same shape as the refund status holder: one string property per order status value.
    /// </summary>
    public class ElemOrderStatus
    {
        /// <summary>
        /// 等待接单。消费者已付款或者合作夥伴调用确认订单接口。
        /// </summary>
        public string pending { set; get; }

        /// <summary>
        ///  待处理。已被饿百配送接单调配，正在派送中。商家还能退款，如果配送已揽货则会终止配送。
        /// </summary>
        public string unprocessed { set; get; }

        /// <summary>
        ///  退单中。商家已通过合作夥伴调用或者门店小二操作退单，请等商家返回退单结果。
        /// </summary>
        public string refunding { set; get; }

        /// <summary>
        ///  物理有效。商家还能退款。通过订单详情接口可进一步细分订单状态：已确认(商家接单)、配送中、配送完成/。说明`确认订单`和`订单配送完成`推送下代表订单已完成。
        /// </summary>
        public string valid { set; get; }

        /// <summary>
        /// 失效/退款。调用退单接口后变为此状态 或 用户主动退款成功，在用户主动退款成功后，会将refundStatus改为successful
        /// </summary>
        public string invalid { set; get; }

        /// <summary>
        ///  已到账。在商家取消结算时，无论商家是否退款均返回此状态订单正常完成。
        /// </summary>
        public string settled { set; get; }
    }

    /// <summary>
    /// type holds an ElemGoodsType object and items holds a list; both are null when absent from
    /// the payload.
    /// </summary>
    public class ElemGoodsGroup
    {
        public string name { set; get; }

        public ElemGoodsType type { set; get; }

        public List<ElemGoodsItem> items { set; get; }
    }

    /// <summary>
    /// 规格明细
    /// </summary>
    public class ElemGoodSpecs
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 详细值
        /// </summary>
        public string value { set; get; }
    }

    /// <summary>
    /// 属性明细
    /// </summary>
    public class ElemGoodAttributes
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 详细值
        /// </summary>
        public string value { set; get; }
    }

    /// <summary>
    /// One string property per goods flag.
    /// </summary>
    public class ElemGoodsType
    {
        /// <summary>
        ///  餐品标志：用户选择的商家餐品
        /// </summary>
        public string normal { set; get; }

        /// <summary>
        /// 额外赠送的餐品标志位。饿百合作商家后台设置的产生满赠条件的餐品
        /// </summary>
        public string extra { set; get; }

        /// <summary>
        ///  优惠餐品标志位
        /// </summary>
        public string discount { set; get; }
    }

    /// <summary>
    /// Begin and end times stay raw strings, with no parsing here.
    /// </summary>
    public class Time
    {
        public string beginTime { set; get; }

        public string endTime { set; get; }
    }

    /// <summary>
    /// 错误信息
    /// </summary>
    public class ElemError
    {
        /// <summary>
        /// code is a string, so compare error codes as text, not numbers.
        /// </summary>
        public string message { set; get; }

        public string code { set; get; }
    }
}

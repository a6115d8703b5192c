/*
 * Defines the payloads for rejecting and accepting a takeaway order and for the shared result. The
 * reject and accept requests carry the same channel, store and order identifiers. Only the reject
 * request adds a numeric reasonCode.
 */
namespace EVMETOR.Middleware.Models.JalvinoWM
{
    /// <summary>
    /// 订单拒绝请求类
    /// </summary>
    public class SxTakeAwayOrderCancelDataRequest
    {
        public string channel { get; set; }
        public long poiId { get; set; }
        public long orderId { get; set; }
        /// <summary>
        /// Int here, but the reason model below carries reasonCode as a string, so moving a code
        /// between them needs int.Parse or ToString.
        /// </summary>
        public int reasonCode { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// 订单接单请求类
    /// </summary>
    public class SxTakeAwayOrderAgreeDataRequest
    {
        public string channel { get; set; }
        public long poiId { get; set; }
        public long orderId { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// data is a plain string, so any structured payload must arrive already as text.
    /// </summary>
    public class SxTakeAwayOrderCommonResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public string data { get; set; }
    }

    public class SxTakeAwayOrderCancelResonModel
    {
        public string reasonCode { get; set; }
        public string reason { get; set; }
    }
}

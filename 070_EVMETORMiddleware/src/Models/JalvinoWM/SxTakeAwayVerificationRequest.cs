/*
 * Holds request, response and detail classes for querying, consuming and cancelling several kinds
 * of coupon, grouped by region. Every response class has the same shape: an int code, a message
 * and an untyped data. The detail classes in each region describe the fields a caller reads from
 * that data once it has been converted. Requests differ in how they name the coupon: the query,
 * consume and cancel requests in some regions take one couponCode string, while the star-coupon
 * consume and cancel requests take a string[] coupons. Property names are the serialized keys
 * unless an attribute maps them, so renaming a property changes the wire format.
 */
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.JalvinoWM
{
    #region 美团券查询相关
    /// <summary>
    /// 美团团购券查询请求类
    /// </summary>
    public class SxTakeAwayMTCQueryRequest
    {
        public string wmshopid { get; set; }
        public string channel { get; set; }
        public long poiId { get; set; }
        public string couponCode { get; set; }
    }

    /// <summary>
    /// 美团团购券查询响应类
    /// </summary>
    public class SxTakeAwayMTCQueryResponse
    {
        /// <summary>
        /// code, message and data repeat in every response class here, so a shared change has to be
        /// made in each one.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Typed object, so a JSON deserializer keeps this as its own untyped node; reading it as a
        /// detail class needs a second conversion, for example re-serializing and deserializing.
        /// </summary>
        public object data { get; set; }
    }

    public class SxTakeAwayMTCQueryDetail
    {
        /// <summary>
        /// Begin and end times are strings, so ordering or expiry checks need parsing first.
        /// </summary>
        public string dealBeginTime { get; set; }
        /// <summary>
        /// Long here but int in the star-coupon detail, so copying a value between the two can
        /// overflow above int.MaxValue.
        /// </summary>
        public long SuitNo { get; set; }
        public decimal dealValue { get; set; }
        public string dealTitle { get; set; }
        public int count { get; set; }
        public decimal singleValue { get; set; }
        public decimal dealPrice { get; set; }
        public string message { get; set; }
        public int minConsume { get; set; }
        public string couponEndTime { get; set; }
        public int volume { get; set; }
        /// <summary>
        /// result is an int status kept separate from the response code, so a successful response
        /// can still carry a detail that reports failure.
        /// </summary>
        public int result { get; set; }
        public decimal couponBuyPrice { get; set; }
        public string couponCode { get; set; }
        /// <summary>
        /// A bool defaults to false, so a missing key reads the same as an explicit false.
        /// </summary>
        public bool isVoucher { get; set; }
    }
    #endregion
    #region 美团券核销相关
    /// <summary>
    /// 美团团购券核销请求类
    /// </summary>
    public class SxTakeAwayMTCConsumeRequest
    {
        public string wmshopid { get; set; }
        public string channel { get; set; }
        public long poiId { get; set; }
        public string couponCode { get; set; }
        /// <summary>
        /// Long here, while the star-coupon consume request uses an int count.
        /// </summary>
        public long count { get; set; }
        public string eId { get; set; }
        public string eName { get; set; }
        public string card_id { get; set; }
        /// <summary>
        /// With consume and cancel requests, the e-prefixed fields and card_id go along with the
        /// coupon; their meaning is not fixed here.
        /// </summary>
        public string eOrderId { get; set; }
    }

    /// <summary>
    /// 美团团购券核销响应类
    /// </summary>
    public class SxTakeAwayMTCConsumeResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayMTCConsumeDetail
    {
        /// <summary>
        /// An array even though the request sent one couponCode, so one consume can report several
        /// codes.
        /// </summary>
        public string[] couponCodes { get; set; }
        public int result { get; set; }
        public long dealId { get; set; }
        public long poiid { get; set; }
        public string dealTitle { get; set; }
        public string message { get; set; }
    }
    #endregion
    #region 美团券取消相关
    /// <summary>
    /// 美团团购券取消请求类
    /// </summary>
    public class SxTakeAwayMTCCancelRequest
    {
        public string wmshopid { get; set; }
        public string couponCode { get; set; }
        public string channel { get; set; }
        public long poiId { get; set; }
        public string eId { get; set; }
        public string eName { get; set; }
        public string card_id { get; set; }
    }

    /// <summary>
    /// 美团团购券取消响应类
    /// </summary>
    public class SxTakeAwayMTCCancelResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// Only a status and a message come back from a cancel.
    /// </summary>
    public class SxTakeAwayMTCCancelDetail
    {
        public int result { get; set; }
        public string message { get; set; }
    }
    #endregion
    #region 星选券查询相关
    /// <summary>
    /// 星选券查询请求类
    /// </summary>
    public class SxTakeAwayCouponQueryRequest
    {
        /// <summary>
        /// The smallest request, with just a code and a branch_no and no channel or store id.
        /// </summary>
        public string couponCode { get; set; }
        public string branch_no { get; set; }
    }

    /// <summary>
    /// 星选券查询响应类
    /// </summary>
    public class SxTakeAwayCouponQueryResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayCouponQueryData
    {
        public string channel { get; set; }
        public string message { get; set; }
        public int result { get; set; }
        /// <summary>
        /// A query can return several coupons; this list is null when unset.
        /// </summary>
        public List<SxTakeAwayCouponQueryDetail> coupons { get; set; }
    }

    public class SxTakeAwayCouponQueryDetail
    {
        public string couponCode { get; set; }
        public string third_sku_id { get; set; }
        public string dealBeginTime { get; set; }
        public decimal dealValue { get; set; }
        public string dealTitle { get; set; }
        public int count { get; set; }
        public decimal singleValue { get; set; }
        public decimal dealPrice { get; set; }
        public int minConsume { get; set; }
        public string couponEndTime { get; set; }
        public int volume { get; set; }
        public decimal couponBuyPrice { get; set; }
        /// <summary>
        /// Int, unlike the long SuitNo in the first query detail.
        /// </summary>
        public int SuitNo { get; set; }
        public bool isVoucher { get; set; }
        /// <summary>
        /// Nested object that is null when absent, so callers must check it before reading its
        /// prices.
        /// </summary>
        public SxTakeAwayCouponQueryMaitonConsume maitonConsumeDTO { get; set; }
    }

    public class SxTakeAwayCouponQueryMaitonConsume
    {
        /// <summary>
        /// All totals are strings, so arithmetic needs decimal.Parse, ideally with
        /// CultureInfo.InvariantCulture so that "12.50" does not depend on the machine locale.
        /// </summary>
        public string totalOriginalPrice { get; set; }
        public string totalVoucherOriginalPrice { get; set; }
        public string totalVoucherBuyPrice { get; set; }
        public string totalBuyPrice { get; set; }
        public string maitonPayPrice { get; set; }
        public string voucherNum { get; set; }
        public string maitonOrderId { get; set; }
        public List<SxTakeAwayCouponQueryMaitonPromotion> maitonPromotionDTOList { get; set; }
    }

    public class SxTakeAwayCouponQueryMaitonPromotion
    {
        /// <summary>
        /// Prices are text, as in the containing class.
        /// </summary>
        public string originalPrice { get; set; }
        public string salePrice { get; set; }
        public string couponBuyPrice { get; set; }
        public string title { get; set; }
        public string code { get; set; }
        public string dealId { get; set; } 
        public string orderId { get; set; }
    }
    #endregion
    #region 星选券核销相关
    /// <summary>
    /// 星选券核销请求类
    /// </summary>
    public class SxTakeAwayCouponConsumeRequest
    {
        public string channel { get; set; }
        public int count { get; set; }
        public string eId { get; set; }
        public string eName { get; set; }
        public string eOrderId { get; set; }
        public string branch_no { get; set; }
        public string card_id { get; set; }
        /// <summary>
        /// Several codes go in one request, and count travels separately, so the two values are not
        /// checked against each other.
        /// </summary>
        public string[] coupons { get; set; }
    }

    /// <summary>
    /// 星选券核销响应类
    /// </summary>
    public class SxTakeAwayCouponConsumeResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayCouponConsumeDetail
    {
        /// <summary>
        /// Carries channel as well, unlike the first consume detail, which has dealId and poiid
        /// instead.
        /// </summary>
        public string[] couponCodes { get; set; }
        public string channel { get; set; }
        public int result { get; set; }
        public string message { get; set; }
    }
    #endregion
    #region 星选券取消相关
    /// <summary>
    /// 星选券取消请求类
    /// </summary>
    public class SxTakeAwayCouponCancelRequest
    {
        public string channel { get; set; }
        /// <summary>
        /// Takes a code array with no count, mirroring the consume request of the same region.
        /// </summary>
        public string[] coupons { get; set; }
        public string eId { get; set; }
        public string eName { get; set; }
        public string card_id { get; set; }
    }

    /// <summary>
    /// 星选券取消响应类
    /// </summary>
    public class SxTakeAwayCouponCancelResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayCouponCancelDetail
    {
        /// <summary>
        /// As in the other cancel details, only a status and a message.
        /// </summary>
        public int result { get; set; }
        public string message { get; set; }
    }
    #endregion
    #region 美团闪购券查询
    /// <summary>
    /// 美团闪购券查询请求类
    /// </summary>
    public class SxTakeAwayMTZQueryRequest
    {
        public string wmshopid { get; set; }
        public string channel { get; set; }
        public long poiId { get; set; }
        public string couponCode { get; set; }
        /// <summary>
        /// Adds branchno to the first query request's fields.
        /// </summary>
        public string branchno { get; set; }
    }

    /// <summary>
    /// 美团闪购券查询响应类
    /// </summary>
    public class SxTakeAwayMTZQueryResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// The richest detail shape; its numeric ids are long, and several money fields are strings
    /// while dealPrice and dealMarketPrice are decimal.
    /// </summary>
    public class SxTakeAwayMTZQueryDetail
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// 美团业务标记，用于区分业务类型（以前是M、T，现在是startSaleRefId，间夜库存也会使用startSaleRefId）
        /// </summary>
        public string receiptCode { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public long dealId { get; set; }
        /// <summary>
        /// 套餐ID
        /// </summary>
        public long dealGroupId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string dealTitle { get; set; }
        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal dealPrice { get; set; }
        /// <summary>
        /// 结算价
        /// </summary>
        public decimal dealMarketPrice { get; set; }
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 对账标的(0：普通券，1：团购券:2：代金券)
        /// </summary>
        public int bizType { get; set; }
        /// <summary>
        /// 支付详情
        /// </summary>
        public List<SxTakeAwayMTZPaymentDetail> paymentDetail { get; set; }
        /// <summary>
        /// 过期时间（时间戳格式）
        /// </summary>
        public long receiptEndDate { get; set; }
        /// <summary>
        ///  是否为团购次卡券
        /// </summary>
        public bool tgTimesCardFlag { get; set; }
        /// <summary>
        /// 购买次数消费次数比
        /// </summary>
        public string purchaseToConsumeRatio { get; set; }
        /// <summary>
        /// 次卡单次消费单价
        /// </summary>
        public decimal? timesCardUnitPrice { get; set; }
        /// <summary>
        /// 平台费用
        /// </summary>
        public string platformAmount { get; set; }
        /// <summary>
        /// 商家费用
        /// </summary>
        public string merchantAmount { get; set; }
        /// <summary>
        /// 附加项信息
        /// </summary>
        public object additionItemInfos { get; set; }
        /// <summary>
        /// 套餐类型
        /// 
        /// 正常套餐产品，team团购
        /// </summary>
        public string productType { get; set; }
        /// <summary>
        /// AppCode+productid，拼接字符串唯一标识一个购买产品
        /// </summary>
        public string productItemId { get; set; }
        /// <summary>
        /// 自定义产品ID
        /// </summary>
        public string thirdPartyProductId { get; set; }
        /// <summary>
        /// 核销返回的产品核销数量
        /// key: 产品实体ID
        /// 
        /// value: 产品信息。
        /// </summary>
        public string receiptInfoMap { get; set; }
    }

    /// <summary>
    /// amount is a string and amountType an int code whose values are not defined here.
    /// </summary>
    public class SxTakeAwayMTZPaymentDetail
    {
        public string paymentDetailId { get; set; }
        public string amount { get; set; }
        public int amountType { get; set; }
    }
    #endregion
    #region 美团闪购券取消相关
    /// <summary>
    /// 美团闪购券取消请求类
    /// </summary>
    public class SxTakeAwayMTZCancelRequest
    {
        public string wmshopid { get; set; }
        public string couponCode { get; set; }
        public string channel { get; set; }
        public long poiId { get; set; }
        public string eId { get; set; }
        public string eName { get; set; }
        public string card_id { get; set; }
        /// <summary>
        /// The only cancel request with a numeric id, sent together with the coupon code.
        /// </summary>
        public long id { get; set; }
        public string branchno { get; set; }
    }

    /// <summary>
    /// 美团闪购券取消响应类
    /// </summary>
    public class SxTakeAwayMTZCancelResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayMTZCancelDetail
    {
        /// <summary>
        /// result is a list of untyped items, so each entry needs its own conversion.
        /// </summary>
        public List<object> result { get; set; }
    }
    #endregion
    #region 美团闪购券核销相关
    /// <summary>
    /// 美团闪购券核销请求类
    /// </summary>
    public class SxTakeAwayMTZConsumeRequest
    {
        /// <summary>
        /// Uses shopid, cardid and eorderId rather than the wmshopid, card_id and eOrderId
        /// spellings of the other requests; under case-sensitive binding the keys differ.
        /// </summary>
        public string shopid { get; set; }
        public string shopname { get; set; }
        public string branchno { get; set; }
        public string couponCode { get; set; }
        public string cardid { get; set; }
        public string eorderId { get; set; }
    }

    /// <summary>
    /// 美团闪购券核销响应类
    /// </summary>
    public class SxTakeAwayMTZConsumeResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public class SxTakeAwayMTZConsumeDetail
    {
        public List<object> result { get; set; }
        /// <summary>
        /// A string here but a long in the query detail, so the two cannot be assigned to each
        /// other directly.
        /// </summary>
        public string receiptEndDate { get; set; }
        public string productSnapshot { get; set; }
        public string flowId { get; set; }
        public bool tgTimesCardFlag { get; set; }
        /// <summary>
        /// Both fields are typed object here but string and decimal? in the query detail, so any
        /// value shape is accepted without checking.
        /// </summary>
        public object purchaseToConsumeRatio { get; set; }
        public object timesCardUnitPrice { get; set; }
        public List<object> additionItemInfos { get; set; }
        public string platformAmount { get; set; }
        public string merchantAmount { get; set; }
        /// <summary>
        /// Int here, while the cancel request's id is a long.
        /// </summary>
        public int id { get; set; }
    }
    #endregion
}

using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    #region MT推单实体新

    /// <summary>
    /// Body of a takeaway order pushed by the platform. Property names are lower camel case to
    /// match the incoming field names, so renaming them would break binding.
    /// </summary>
    public class MTOrderPushModel
    {
        /// <summary>
        /// 开发者Id
        /// </summary>
        public string developerId { get; set; }
        /// <summary>
        /// POI ID
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 订单详情
        /// </summary>
        public OrderPushDetailModel order { get; set; }
    }

    /// <summary>
    /// 推送美团订单详细信息
    /// </summary>
    public class OrderPushDetailModel
    {
        /// <summary>
        /// 订单唯一ID
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderIdView { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string caution { get; set; } 
        /// <summary>
        /// 城市Id
        /// </summary>
        public long cityId { get; set; } 
        /// <summary>
        /// 订单下单时间
        /// </summary>
        public long ctime { get; set; } 
        /// <summary>
        /// 修改时间戳
        /// </summary>
        public long utime { get; set; } 
        /// <summary>
        /// 日结单ID
        /// </summary>
        public string daySeq { get; set; } 
        /// <summary>
        /// 送达时间
        /// </summary>
        public long deliveryTime { get; set; } 
        /// <summary>
        /// 详情
        /// </summary>
        public string detail { get; set; } 
        /// <summary>
        /// POI ID
        /// </summary>
        public string ePoiId { get; set; } 
        /// <summary>
        /// 用户下单时需要的额外信息
        /// </summary>
        public string extras { get; set; } 
        /// <summary>
        /// 顾客是否需要发票
        /// </summary>
        public int hasInvoiced { get; set; } 
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoiceTitle { get; set; }
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string taxpayerId { get; set; }
        /// <summary>
        /// 是否标记为已收藏商家
        /// </summary>
        public bool isFavorites { get; set; } 
        /// <summary>
        /// 是否是当前门店第一次下单
        /// </summary>
        public bool isPoiFirstOrder { get; set; }
        /// <summary>
        /// poi自配送标志
        /// </summary>
        public int isThirdShipping { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public decimal latitude { get; set; } 
        /// <summary>
        /// 经度
        /// </summary>
        public decimal longitude { get; set; } 
        /// <summary>
        /// 配送方代码
        /// </summary>
        public int logisticsCode { get; set; } 
        /// <summary>
        /// 订单的原始价格
        /// </summary>
        public decimal originalPrice { get; set; } 
        /// <summary>
        /// 支付类型
        /// </summary>
        public int payType { get; set; } 
        /// <summary>
        /// poi地址
        /// </summary>
        public string poiAddress { get; set; } 
        /// <summary>
        /// POI ID
        /// </summary>
        public string poiId { get; set; } 
        /// <summary>
        /// poi名称
        /// </summary>
        public string poiName { get; set; } 
        /// <summary>
        /// poi电话
        /// </summary>
        public string poiPhone { get; set; } 
        /// <summary>
        /// 商家实际收入信息的详细内容
        /// </summary>
        public string poiReceiveDetail { get; set; } 
        /// <summary>
        /// 配送地址
        /// </summary>
        public string recipientAddress { get; set; } 
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string recipientName { get; set; } 
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string recipientPhone { get; set; } 
        /// <summary>
        /// 配送方电话
        /// </summary>
        public string shipperPhone { get; set; } 
        /// <summary>
        /// 订单配送方式
        /// </summary>
        public int pickType { get; set; } 
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal shippingFee { get; set; } 
        /// <summary>
        /// 订单状态
        /// </summary>
        public int status { get; set; } 
        /// <summary>
        /// 订单总价
        /// </summary>
        public decimal total { get; set; } 
        /// <summary>
        /// A string field separate from the integer logisticsCode. Both names must stay as they are
        /// to bind their own incoming fields.
        /// </summary>
        public string logistics_code { get; set; }  
        /// <summary>
        /// 菜品
        /// </summary>
        public Detail[] dishes { get; set; }  
        /// <summary>
        /// Activity or discount entries for the order. A null array is possible when none are sent.
        /// </summary>
        public Extras[] Extrases { get; set; }
        /// <summary>
        /// Breakdown of the merchant's actual income. Here the charge fields are single objects,
        /// unlike the list form in MtPoiReceiveDetail.
        /// </summary>
        public Receive_detail[] Receive_detailes { get; set; }
    }

    /// <summary>
    /// Holds only the dish property text.
    /// </summary>
    public class OrderDetail
    {
        public string food_property { get; set; }    
    }
    /// <summary>
    /// Merchant income breakdown with single charge objects for the platform and the shop.
    /// </summary>
    public class Receive_detail
    {
        public ActOrderCharge actOrderChargeByMt { get; set; }
        public ActOrderCharge actOrderChargeByPoi { get; set; }     
        public decimal foodShareFeeChargeByPoi { get; set; }     
        public decimal logisticsFee { get; set; }       
        public decimal onlinePayment { get; set; }      
        public decimal wmPoiReceiveCent { get; set; }
    }
    /// <summary>
    /// One fee item. moneyCent is a decimal amount, in cents judging by its name.
    /// </summary>
    public class ActOrderCharge
    {
        public string comment { get; set; }
        public string feeTypeDesc { get; set; }
        public string feeTypeId { get; set; }
        public decimal moneyCent { get; set; }
    }
    /// <summary>
    /// One dish line of a pushed takeaway order.
    /// </summary>
    public class Detail
    {
        public string app_food_code { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string food_name { get; set; }
        /// <summary>
        /// 外卖商品ID
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// Packing box count and unit price for this dish line.
        /// </summary>
        public decimal box_num { get; set; }
        public decimal box_price { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 菜赚金额
        /// </summary>
        public decimal food_discount { get; set; }
        /// <summary>
        /// 菜品属性
        /// </summary>
        public string food_property { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string spec { get; set; }
    }
    /// <summary>
    /// One activity applied to the order, with the reduction split between the platform and the
    /// merchant.
    /// </summary>
    public class Extras
    {
        /// <summary>
        /// 活动id
        /// </summary>
        public string act_detail_id { get; set; }
        /// <summary>
        /// 活动金额
        /// </summary>
        public decimal reduce_fee { get; set; }
        /// <summary>
        /// Platform share and merchant share of the reduction, followed by remark, type and average
        /// delivery time.
        /// </summary>
        public decimal mt_charge { get; set; }
        public decimal poi_charge { get; set; }
        public string remark { get; set; }
        public string type { get; set; }
        public decimal avg_send_time { get; set; }
    }
    #endregion

    #region 外卖订单状态WebApi接口请求类
    /// <summary>
    /// 外卖订单操作接口请求消息体
    /// </summary>
    public class WMOrderResponse
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 返回结果实体
        /// </summary>
        public Object Result { get; set; }
    }

    /// <summary>
    /// 订单状态查询请求实体类
    /// </summary>
    public class WMOrderStateRequest
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 原订单状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 原退款状态
        /// </summary>
        public string RefundStatus { get; set; }
    }
    #endregion

    #region 美团订单结构类
    /// <summary>
    /// Activity entry shaped like Extras, but without the activity id and delivery time fields.
    /// </summary>
    public class MtExtras
    {
        public decimal mt_charge { get; set; }
        public decimal poi_charge { get; set; }
        public decimal reduce_fee { get; set; }
        public string remark { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Merchant income breakdown in the list form. Each charge property holds several activity
    /// entries.
    /// </summary>
    public class MtPoiReceiveDetail
    {
        #region 参数
        public List<MtactOrderChargeByMt> actOrderChargeByMt { get; set; }//描述了美团平台返还商家的优惠及贴补        
        public List<MtActOrderDetiail> actOrderChargeByPoi { get; set; }//描述了商家分担的活动金额        
        public decimal foodShareFeeChargeByPoi { get; set; }//描述了商家承担的餐盒费用        
        public decimal logisticsFee { get; set; }//描述了商家承担的配送费金额        
        public decimal onlinePayment { get; set; }//描述了在线支付订单实收     　　 
        public decimal wmPoiReceiveCent { get; set; }//描述了订单美团配送的实付金额
        #endregion
    }
    /// <summary>
    /// A charge entry carried by the platform. moneyCent is in cents, so divide by 100 for yuan:
    /// 1500 is 15.00.
    /// </summary>
    public class MtactOrderChargeByMt
    {
        public string comment { get; set; }//描述了帮助理解该活动详情的辅助文字信息　　
        public string feeTypeDesc { get; set; }//描述了活动的类型　　
        public string feeTypeId { get; set; }//描述了活动的类型的id　　
        public decimal moneyCent { get; set; }//单位为分，描述了由美团平台承担的该项优惠金额
    }
    /// <summary>
    /// Same shape as MtactOrderChargeByMt, used for the shop's share of activity charges. moneyCent
    /// is also in cents.
    /// </summary>
    public class MtActOrderDetiail
    {
        public string comment { get; set; }//描述了帮助理解该活动详情的辅助文字信息　　
        public string feeTypeDesc { get; set; }//描述了活动的类型　　
        public string feeTypeId { get; set; }//描述了活动的类型的id　　
        public decimal moneyCent { get; set; }//单位为分，描述了由美团平台承担的该项优惠金额
    }

    #endregion

    #region 美团券验证接口
    /// <summary>
    /// 内容体
    /// </summary>
    public class MTSecuritiesValidation
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 门市价
        /// </summary>
        public decimal CouponBuyPrice { get; set; }
        /// <summary>
        /// 实付价
        /// </summary>
        public decimal DealPrice { get; set; }
        /// <summary>
        /// 券售价(核销时不优惠的价格)
        /// </summary>
        public decimal TicketMarketPrice { get; set; }
        /// <summary>
        /// 验券返回码
        /// </summary>
        public string CouponCode { get; set; }
        /// <summary>
        /// 套餐编号
        /// </summary>
        public string SuitNo { get; set; }
        /// <summary>
        /// 是否礼金
        /// </summary>
        public bool IsVoucher { get; set; }
    }

    /// <summary>
    /// List of coupon codes to apply in one request.
    /// </summary>
    public class MTSecuritiesTicketUse
    {
        /// <summary>
        /// 券码
        /// </summary>
        public List<string> CouponCodes { get; set; }
    }

    /// <summary>
    /// Usage record of a single group-buy coupon. IsVoucher is kept as "Y" or "N" here, unlike the
    /// bool used in MTSecuritiesValidation.
    /// </summary>
    public class MTSecuritiesTicketUseInfo
    {
        /// <summary>
        /// 券码
        /// </summary>
        public string CouponCode { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 付款编码
        /// </summary>
        public string PayNo { get; set; }
        /// <summary>
        /// 分店代码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// Erp使用状态时的用户名（核销用户）(操作员编码?)
        /// </summary>
        public string ErpUserName { get; set; }
        /// <summary>
        /// 状态：1=可以使用，2=退券，3=消费或核销，4=作废
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 使用时间
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 每次退券时的退券时间
        /// </summary>
        public string UpdateDate { get; set; }
        /// <summary>
        /// 业务类型: 1=消费扣减： pos机结算检查到有优惠券使用
        ///           2=退款核销：pos机退菜且全单结账;
        ///           3=单品核销：pos机点菜的单品核销
        ///           4=单品核销退款: pos反结账
        /// </summary>
        public string BusinessType { get; set; }
        /// <summary>
        /// 门市价
        /// </summary>
        public decimal CouponBuyPrice { get; set; }
        /// <summary>
        /// 是否礼金: Y 是，N 否
        /// </summary>
        public string IsVoucher { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal DealPrice { get; set; }
        /// <summary>
        /// 券售价
        /// </summary>
        public decimal TicketMarketPrice { get; set; }
        /// <summary>
        /// 消费时的放代金券的操作员姓名(操作员名称)
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 每次退款操作时的操作员
        /// </summary>
        public string UpdateOperName { get; set; }
        /// <summary>
        /// 套餐菜品编码
        /// </summary>
        public string SuitDishNo { get; set; }
    }
    #endregion


    /// <summary>
    /// Reason entered for an operation. OperType selects which reason list applies.
    /// </summary>
    public class OperReasonModel
    {
        /// <summary>
        /// 操作流程ID
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// 操作原因
        /// </summary>
        public string Reason { get; set; }
        /// <summary>
        /// 操作类型
        /// addfj-加菜附加操作(调整菜量方式,点菜理由)
        /// addfj-加菜附加操作(下单时操作类型为加菜(A,F),就需要调整菜量方式的原因)
        /// </summary>
        public string OperType { get; set; }
    }
}

using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models
{

    /// <summary>
    /// Envelope for list replies. Neither member is initialized, so an absent field stays null.
    /// Read error before trusting data.
    /// </summary>
    public class MTCommonResponse<T>
    {
        public MtError error { get; set; }
        public List<T> data { get; set; }
    }

    /// <summary>
    /// Group-buy deal entry. The begin and end times are held as text, so ordering or comparing
    /// them needs parsing first.
    /// </summary>
    public class MTGroupSetMealAndTicket
    {
        /// <summary>
        /// 团购截止日期
        /// </summary>
        public string dealEndTime { get; set; }
        /// <summary>
        /// 团单ID
        /// </summary>
        public string dealId { get; set; }
        /// <summary>
        /// 【套餐】的【标准化卡券】内码
        /// </summary>
        public string dealValue { get; set; }
        /// <summary>
        /// 团单标题
        /// </summary>
        public string dealTitle { get; set; }
        /// <summary>
        /// dealStatus
        /// </summary>
        public int dealStatus { get; set; }
        /// <summary>
        /// 团购生效日期
        /// </summary>
        public string beginTime { get; set; }
        /// <summary>
        /// 团单价格
        /// </summary>
        public decimal dealPrice { get; set; }
        /// <summary>
        /// 可退款菜品，不可退款菜品
        /// </summary>
        public object dealMenu { get; set; }
        /// <summary>
        /// 是否电子票
        /// </summary>
        public bool isVoucher { get; set; }
    }
    /// <summary>
    /// Error detail for MTCommonResponse. errorno is numeric, while code in ErrorResponseModel is
    /// text, so they cannot be compared directly.
    /// </summary>
    public class MtError
    {
        public int errorno { get; set; }

        public string type { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// 美团外卖退单模型
    /// </summary>
    public class MTReturnOrderModel
    {
        /// <summary>
        /// Whole-order refund push. The refund itself sits in RefundOrder, which stays null if the
        /// payload lacks it.
        /// </summary>
        public string developerId { get; set; }

        public string ePoiId { get; set; }

        public string sign { get; set; }

        public MTOrderRefund RefundOrder { get; set; }
    }
    public class MTOrderRefund
    {
        /// <summary>
        /// 推送通知类型。3是退款申请
        /// </summary>
        public string notifyType { get; set; }


        /// <summary>
        /// 美团订单号
        /// </summary>
        public string orderId { get; set; }


        /// <summary>
        /// 退款原因
        /// </summary>
        public string reason { get; set; }
    }

    /// <summary>
    /// 美团外卖退单模型
    /// </summary>
    public class MTPartReturnOrderModel
    {
        /// <summary>
        /// Part-refund push. food holds only the items returned this time, each with its own count
        /// and refund_price.
        /// </summary>
        public List<PartOrderRefundFoodDetail> food { get; set; }

        /// <summary>
        /// Refund total as text. Parse it before comparing it with the decimal refund_price values
        /// in food.
        /// </summary>
        public string money { get; set; }


        /// <summary>
        /// Text, as in MTOrderRefund, whose comment gives 3 as a refund request. Compare it as a
        /// string, for example "3".
        /// </summary>
        public string notifyType { get; set; }

        /// <summary>
        /// 美团订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        public string reason { get; set; }


        /// <summary>
        /// 门店ID
        /// </summary>
        public string shopId { get; set; }
    }

    /// <summary>
    /// 部分退款类
    /// </summary>
    public class PartOrderRefundFoodDetail
    {
        /// <summary>
        /// 	应用方菜品ID
        /// </summary>
        public string app_food_code { get; set; }
        /// <summary>
        /// 	餐盒数量
        /// </summary>
        public string box_num { get; set; }
        /// <summary>
        /// 餐盒单价
        /// </summary>
        public decimal box_price { get; set; }
        /// <summary>
        /// 本次退单商品数量
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// 	商品名称
        /// </summary>
        public string food_name { get; set; }
        /// <summary>
        /// 	商品价格
        /// </summary>
        public decimal food_price { get; set; }
        /// <summary>
        /// 	原始商品价格
        /// </summary>
        public decimal origin_food_price { get; set; }
        /// <summary>
        /// 	本次请求退的商品价格，包含商品价格
        /// </summary>
        public decimal refund_price { get; set; }
        /// <summary>
        /// 	商品sku id
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string spec { get; set; }
    }

    /// <summary>
    /// Dish list reply. data is null, not empty, when the field is absent.
    /// </summary>
    public class MT_DishResponseModel
    {
        public List<MT_DishModel> data { get; set; }
    }

    /// <summary>
    /// Platform dish with its specs in waiMaiDishSkuBases. eDishCode is the code paired with the
    /// till's dishes in MT_DishBinding.dishMappings.
    /// </summary>
    public class MT_DishModel
    {
        public string eDishCode { get; set; }
        /// <summary>
        /// Text here but long in MT_DishMappings. It must parse as a whole number before it can be
        /// mapped.
        /// </summary>
        public string dishId { get; set; }
        public string dishName { get; set; }
        public string categoryName { get; set; }
        public List<MT_DishSpecModel> waiMaiDishSkuBases { get; set; }
    }
    /// <summary>
    /// One spec of a platform dish. Besides the spec fields it repeats eDishCode and carries
    /// dishno, dishname and dishspec. Each is set on its own.
    /// </summary>
    public class MT_DishSpecModel
    {
        /// <summary>
        /// Text here but long in MT_DishSkuMappings. It must parse as a whole number before
        /// mapping.
        /// </summary>
        public string dishSkuId { get; set; }
        public string dishSkuName { get; set; }
        public string eDishSkuCode { get; set; }
        public string spec { get; set; }
        public string description { get; set; }
        public decimal price { get; set; }
        public string online_dishid { get; set; }
        public string eDishCode { get; set; }
        public string dishno { get; set; }
        public string dishname { get; set; }
        public string dishspec { get; set; }
    }

    /// <summary>
    /// Dish-mapping request. timestamp is in seconds, not milliseconds, and its comment requires it
    /// within one minute of the platform's time, so a value 90 seconds old falls outside. If
    /// charset is left null, the comment gives GB2312 as the default.
    /// </summary>
    public class MT_DishBinding
    {
        /// <summary>
        /// 当前授权接入门店对应的apptoken
        /// </summary>
        public string appAuthToken { get; set; }
        /// <summary>
        /// 消息字符集编码类型，取值：UTF-8、GBK，默认为GB2312
        /// </summary>
        public string charset { get; set; }
        /// <summary>
        /// 当前时间戳，UTC时间，从1970年1月1日0时0分0秒开始到现在的秒数。请确保时间偏差在1分钟以内,必填
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// 接口版本号 当前使用版本号“8”
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 应用请求签名 	
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 当前门店唯一标识
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// eDishCode和机器对应菜品关系集
        /// </summary>
        public List<MT_DishMappings> dishMappings { get; set; }
    }

    /// <summary>
    /// One dish mapping: the shop-side eDishCode against the platform's numeric dishId. The specs
    /// are mapped in waiMaiDishSkuMappings.
    /// </summary>
    public class MT_DishMappings
    {
        /// <summary>
        /// 商品品牌编号
        /// </summary>
        public string eDishCode { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public long dishId { get; set; }

        /// <summary>
        /// Spec mappings for this dish. Null when none are sent.
        /// </summary>
        public List<MT_DishSkuMappings> waiMaiDishSkuMappings { get; set; }

    }

    /// <summary>
    /// dishSkuId is long, so an id read as text from MT_DishSpecModel needs parsing. A non-numeric
    /// id cannot be held here.
    /// </summary>
    public class MT_DishSkuMappings
    {
        /// <summary>
        /// 商品规格唯一编码
        /// </summary>
        public string eDishSkuCode { get; set; }
        /// <summary>
        /// 商品规格id
        /// </summary>
        public long dishSkuId { get; set; }
    }


    /// <summary>
    /// 订单推送模型
    /// </summary>
    public class OrderPushRequestModel
    {
        /// <summary>
        /// 开发者id
        /// </summary>
        public string developerId { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string ePoiId { get; set; }

        /// <summary>
        /// 签名sign
        /// </summary>
        public string sign { get; set; }

        /// <summary>
        /// Order body. Stays null if the push omits it.
        /// </summary>
        public OrderPushDetailModel order { get; set; }
    }

    /// <summary>
    /// 订单推送模型Data参数
    /// </summary>
    public class OrderPushDetailModel
    {
        /// <summary>
        /// 美团订单号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 取单号
        /// </summary>
        public string orderIdView { get; set; }
        /// <summary>
        /// 订单备注
        /// </summary>
        public string caution { get; set; }
        /// <summary>
        /// 城市ID
        /// </summary>
        public long cityId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public long ctime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public long utime { get; set; }
        /// <summary>
        /// 当日门店第几单
        /// </summary>
        public string daySeq { get; set; }
        /// <summary>
        /// 送达时间
        /// </summary>
        public long deliveryTime { get; set; }
        /// <summary>
        /// 菜品详情
        /// </summary>
        public string detail { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string ePoiId { get; set; }

        /// <summary>
        /// extras is raw text, while the typed Extrases array is a separate member. The same split
        /// holds for detail against dishes and for poiReceiveDetail against Receive_detailes.
        /// Nothing here fills one from the other or keeps them in step.
        /// </summary>
        public string extras { get; set; }

        /// <summary>
        /// 发票状态 0:未知,1:未开发票,2:已开发票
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
        /// 是否已收藏门店
        /// </summary>
        public bool isFavorites { get; set; }
        /// <summary>
        /// 是否poi首单
        /// </summary>
        public bool isPoiFirstOrder { get; set; }
        /// <summary>
        /// 是否为第三方配送 0:未知,1:美团配送,2:门店自配送,3:货拉拉配送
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
        /// 配送方式ID
        /// </summary>
        public int logisticsCode { get; set; }
        /// <summary>
        /// 原始订单价格
        /// </summary>
        public decimal originalPrice { get; set; }
        /// <summary>
        /// 支付方式 【支付方式，0: 货到付款，1: 在线支付】
        /// </summary>
        public int payType { get; set; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string poiAddress { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string poiId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string poiName { get; set; }
        /// <summary>
        /// 门店电话
        /// </summary>
        public string poiPhone { get; set; }
        /// <summary>
        /// POI收入账户信息
        /// </summary>
        public string poiReceiveDetail { get; set; }

        /// <summary>
        /// 收货人地址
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
        /// 骑手电话
        /// </summary>
        public string shipperPhone { get; set; }
        /// <summary>
        /// 取餐方式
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
        /// 订单总金额
        /// </summary>
        public decimal total { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public string logistics_code { get; set; }
        /// <summary>
        /// 菜品信息
        /// </summary>
        public Detail[] dishes { get; set; }
        /// <summary>
        /// 活动优惠信息
        /// </summary>
        public Extras[] Extrases { get; set; }
        /// <summary>
        /// 账单
        /// </summary>
        public Receive_detail[] Receive_detailes { get; set; }
    }
    /// <summary>
    /// 订单详情
    /// </summary>
    public class OrderDetail
    {
        /// <summary>
        /// 商品属性
        /// </summary>
        public string food_property { get; set; }
    }
    /// <summary>
    /// 账单
    /// </summary>
    public class Receive_detail
    {
        /// <summary>
        /// 	由美团承担的活动账单
        /// </summary>  
        public ActOrderCharge actOrderChargeByMt { get; set; }
        /// <summary>
        /// 	由商户承担的活动账单
        /// </summary>
        public ActOrderCharge actOrderChargeByPoi { get; set; }
        /// <summary>
        /// 由商户承担的打包费金额
        /// </summary>
        public decimal foodShareFeeChargeByPoi { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal logisticsFee { get; set; }
        /// <summary>
        /// 由用户线上支付的部分的金额
        /// </summary>
        public decimal onlinePayment { get; set; }
        /// <summary>
        /// 门店账户入账金额
        /// </summary>
        public decimal wmPoiReceiveCent { get; set; }
    }
    public class ActOrderCharge
    {
        /// <summary>
        /// 扩展字段：comment
        /// </summary>
        public string comment { get; set; }
        /// <summary>
        /// 扩展字段：feeTypeDesc
        /// </summary>
        public string feeTypeDesc { get; set; }
        /// <summary>
        /// 扩展字段：feeTypeId
        /// </summary>
        public string feeTypeId { get; set; }
        /// <summary>
        /// 扩展字段：moneyCent
        /// </summary>
        public decimal moneyCent { get; set; }
    }
    /// <summary>
    /// Dish line. Per its comment, price may already be discounted, so price times quantity need
    /// not equal the pre-discount total. Box charge is box_num times box_price, so 2 boxes at 1.5
    /// gives 3.0.
    /// </summary>
    public class Detail
    {
        /// <summary>
        /// 应用方菜品ID
        /// </summary>
        public string app_food_code { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string food_name { get; set; }
        /// <summary>
        /// 商品sku id
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity { get; set; }
        /// <summary>
        /// 单价，或优惠后的价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 盒子数量
        /// </summary>
        public decimal box_num { get; set; }
        /// <summary>
        /// 盒子单价
        /// </summary>
        public decimal box_price { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 应用方菜品折扣
        /// </summary>
        public decimal food_discount { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public string food_property { get; set; }
        /// <summary>
        /// 配方
        /// </summary>
        public string spec { get; set; }

    }
    /// <summary>
    /// reduce_fee, mt_charge and poi_charge are in cents per their comments. Divide by 100 for
    /// yuan, so 1250 is 12.50. Nothing here checks that reduce_fee equals mt_charge plus
    /// poi_charge.
    /// </summary>
    public class Extras
    {
        /// <summary>
        /// 活动id
        /// </summary>
        public string act_detail_id { get; set; }
        /// <summary>
        /// 减免金额 【单位为分】
        /// </summary>
        public decimal reduce_fee { get; set; }

        /// <summary>
        /// 美团承担活动金额 【单位为分】
        /// </summary>
        public decimal mt_charge { get; set; }

        /// <summary>
        /// 商家承担活动金额  【单位为分】
        /// </summary>                                                         
        public decimal poi_charge { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 推荐送达时间
        /// </summary>
        public decimal avg_send_time { get; set; }
    }

    /// <summary>
    /// data is raw text. Deserialize it into the expected model before use.
    /// </summary>
    public class CommonResponseModel
    {
        public string data { get; set; }
    }

    /// <summary>
    /// 订单详情响应模型
    /// </summary>
    public class QueryMtOrderResponse
    {
        /// <summary>
        /// 美团外卖订单
        /// </summary>
        public object data { get; set; }
    }



    /// <summary>
    /// 门店客户端绑定参数模型
    /// </summary>
    public class BranchModel
    {
        /// <summary>
        /// 线上门店编号
        /// </summary>
        public string OnlinePoid { get; set; }
    }

    /// <summary>
    /// 门店客户端绑定返回结果模型
    /// </summary>
    public class BranchResponseModel
    {
        /// <summary>
        /// 美团小程序Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 团购Token
        /// </summary>
        public string Tuan_Token { get; set; }
    }

    /// <summary>
    /// 美团外卖订单
    /// </summary>
    public class MTOrder
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public string total { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string recipientName { get; set; }

        /// <summary>
        /// 收货人手机号
        /// </summary>
        public string recipientPhone { get; set; }
    }

    /// <summary>
    /// POI优惠详情模型
    /// </summary>
    public class MtExtras
    {
        /// <summary>
        /// These mirror the amount fields of Extras, whose comments mark them in cents. This class
        /// states no unit itself.
        /// </summary>
        public decimal mt_charge { get; set; }

        public decimal poi_charge { get; set; }

        public decimal reduce_fee { get; set; }

        public string remark { get; set; }

        public string type { get; set; }

    }

    /// <summary>
    /// In Receive_detail each charge member is a single ActOrderCharge. Here both charge members
    /// are lists, so several charges can be held per side.
    /// </summary>
    public class MtPoiReceiveDetail
    {
        public List<MtactOrderChargeByMt> actOrderChargeByMt { get; set; }
 
        public List<MtActOrderDetiail> actOrderChargeByPoi { get; set; }

        public decimal foodShareFeeChargeByPoi { get; set; }

        public decimal logisticsFee { get; set; }

        public decimal onlinePayment { get; set; }

        public decimal wmPoiReceiveCent { get; set; }
    }

    /// <summary>
    /// Same fields as ActOrderCharge and MtActOrderDetiail, but a separate type. Values must be
    /// copied field by field to move between them.
    /// </summary>
    public class MtactOrderChargeByMt
    {
        public string comment { get; set; }

        public string feeTypeDesc { get; set; }

        public string feeTypeId { get; set; }

        public decimal moneyCent { get; set; }
    }

    /// <summary>
    /// Same fields as MtactOrderChargeByMt, but a distinct type. They are not interchangeable
    /// without copying.
    /// </summary>
    public class MtActOrderDetiail
    {
        public string comment { get; set; }

        public string feeTypeDesc { get; set; }

        public string feeTypeId { get; set; }

        public decimal moneyCent { get; set; }
    }

    /// <summary>
    /// 门店心跳模型
    /// </summary>
    public class HeartBeatRequestModel
    {
        /// <summary>
        /// sign travels beside data, not inside it.
        /// </summary>
        public HeartBeatRequestDetailModel data { get; set; }

        public string sign { get; set; }
    }

    public class HeartBeatRequestDetailModel
    {
        public string ePoiId { get; set; }

        public string developerId { get; set; }

        public long time { get; set; }

        public string posId { get; set; }
    }

    public class HeartBeatResponseModel
    {
        public HeartBeatResponseDetail data { get; set; }
    }

    public class HeartBeatResponseDetail
    {
        public int code { get; set; }

        public string type { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// 绑定门店参数模型
    /// </summary>
    public class BindingBranchModel
    {
        //构造
        public BindingBranchModel()
        {
            // Credentials are copied from AppSetting when the instance is built. Later changes to
            // AppSetting do not reach instances already created.
            this.developerId = AppSetting.DeveloperId;
            this.signKey = AppSetting.SignKey;
        }

        //开发者ID
        public string developerId { get; set; }
        //服务商后台创建的对接系统id号
        public string businessId { get; set; }
        //门店ID
        public string ePoiId { get; set; }
        //对接秘钥
        public string signKey { get; set; }
        //回调预留字段
        public string ePoiName { get; set; }
        //绑定门店授权回跳地址
        public string callbackUrl { get; set; }
    }

    /// <summary>
    /// app Token回调门店绑定模型
    /// </summary>
    public class AppAuthTokenCallBackModel
    {
        /// <summary>
        /// Callback pair tying a store id to its app auth token.
        /// </summary>
        public string ePoiId { get; set; }

        public string appAuthToken { get; set; }
    }



    /// <summary>
    /// 美团SDK异常返回结果
    /// </summary>
    public  class ErrorResponseModel
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 异常描述
        /// </summary>
        public string msg { get; set; }
    }

    /// <summary>
    /// 订单取消模型
    /// </summary>
    public class CancelOrderRequestModel
    { 
        //开发者ID
        public string developerId { get; set; }
        //门店ID
        public string ePoiId { get; set; }
        //签名
        public string sign { get; set; }
        //取消订单实体
        public CancelOrderDetailModel orderCancel { get; set; }
    }
    /// <summary>
    /// 取消订单实体类
    /// </summary>
    public class CancelOrderDetailModel
    {
        //订单ID
        public string orderId { get; set; }
        //取消订单原因
        public string reasonCode { get; set; }
        // 扩展字段：填写拒单详细原因，如菜在运送途中打翻，或商家配送，订单推送异常等导致无法制作
        public string reason { get; set; }
    }


    /// <summary>
    /// 订单状态
    /// </summary>
    public class OrderStateRequest
    {
        /// <summary>
        /// 在线VPos订单
        /// </summary>
        public string OrderId { get; set; }
        //状态
        public string State { get; set; }
        //退款状态
        public string Status { get; set; }
        //退款状态
        public string RefundStatus { get; set; }
    }
    /// <summary>
    /// 订单统计参数
    /// </summary>
    public class OrderTotal
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 在线门店编号
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 订单总数
        /// </summary>
        public int OrderTotalNum { get; set; }
        /// <summary>
        /// 成功订单总数
        /// </summary>
        public int SucessOrderTotalNum { get; set; }
        /// <summary>
        /// 超时订单总数
        /// </summary>
        public int TimeOutOrderTotalNum { get; set; }
        /// <summary>
        /// 其他原因异常订单总数
        /// </summary>
        public int OtherExceptionOrderTotalNum { get; set; }
    }

    /// <summary>
    /// 订单统计请求参数
    /// </summary>
    public class OrderTotalRequest
    {
        //平台类型
        public string BusinessType { get; set; }
        //开始日期
        public string BeginDate { get; set; }
        //结束日期
        public string EndDate { get; set; }
        //门店编号
        public string ShopId { get; set; }
        //查询订单类型
        public string QueryOrderType { get; set; }
        //总订单对象
        public List<OrderTotal> OrderTotalList { get; set; }
    }

    /// <summary>
    /// 订单统计返回参数
    /// </summary>
    public class OrderTotalResponse
    { 
        //总订单对象
        public List<OrderTotal> OrderTotalList { get; set; }
    }

    /// <summary>
    /// 订单详细推送
    /// </summary>
    public class OrderToTalDetail
    {
        //构造
        public OrderToTalDetail()
        {
            // Every new detail starts with Action set to 获取. Set it explicitly for any other
            // action.
            Action = "获取";
        }
      
        /// <summary>
        /// 订单ID，直接返回给客户端
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 取餐号，直接返回给客户端
        /// </summary>
        public string OrderIdView { get; set; }
        
        /// <summary>
        /// 推单地址
        /// </summary>
        public string PushUrl { get; set; }

        /// <summary>
        /// 推单消息
        /// </summary>
        public string PushMessage { get; set; }

        /// <summary>
        /// 推单时间
        /// </summary>
        public string PushDate { get; set; }

        /// <summary>
        /// 订单推送结果
        /// </summary>
        public string PushResult { get; set; }

        public string Action { get; set; }
    }

    /// <summary>
    /// 查询In_Pos中菜品与线上菜品模型
    /// </summary>
    public class QueryOnlineDishModel
    {
        /// <summary>
        /// 机器菜品编号
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 机器菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 机器菜品规格
        /// </summary>
        public string dishSpec { get; set; }

        /// <summary>
        /// 线上菜品编号
        /// </summary>
        public string OnlineDishNo { get; set; }

        /// <summary>
        /// 线上菜品名称
        /// </summary>
        public string OnlineDishName { get; set; }

        /// <summary>
        /// 线上规格
        /// </summary>
        public string OnlineSpec { get; set; }

        /// <summary>
        /// 线上规格编号
        /// </summary>
        public string OnlineSpecId { get; set; }
        
        /// <summary>
        /// 绑定标识 0:未处理 1:已绑定菜品 2:不需绑定菜品 4：绑定菜品失败
        /// </summary>
        public int DescTag { get; set; }

        /// <summary>
        /// 	绑定菜品备注
        /// </summary>
        public string Remark { get; set; }


        /// <summary>
        /// Post
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 菜品状态
        ///Y：取正常菜品
        /// </summary>
        public string DishState { get; set; }
        /// <summary>
        /// 是否企业菜
        ///A:全部菜品
        ///Y:企业菜
        ///N：普通菜品
        ///Z:自定义对象
        /// </summary>
        public string SuitFlag { get; set; }
    }

    /// <summary>
    /// 应用端api访问模型
    /// </summary>
    public class UrlModel
    {
        //构造
        public UrlModel()
        {
            // Version and MacAddress are filled at construction. GetMacAddress therefore runs
            // again for every new UrlModel.
            this.Version = AppSetting.ClientVersion;
            this.MacAddress = CommonFunction.GetMacAddress();
        }

        /// <summary>
        /// 机器号
        /// </summary>
        public string posid { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { get; set; }

        /// <summary>
        /// 推单地址
        /// </summary>
        public string pushUrl { get; set; }

        /// <summary>
        /// 退单地址
        /// </summary>
        public string cancelUrl { get; set; }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string Uid { get; set; }

        /// <summary>
        /// 客户端版本
        /// </summary>
        public string Version { get; set; }

        public string MacAddress { get; set; }

        public string DogLockNo { get; set; }
    }

    /// <summary>
    /// In_Pos 接收美团订单后临时保存订单的实体类
    /// 该实体用于工作站操作美团订单
    /// </summary>
    public class OrderActionModel
    {
        /// <summary>
        /// 美团订单编号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 绑定门店生成的token标识
        /// </summary>
        public string token { get; set; }
    }

    /// <summary>
    /// In_Pos 接收口令红包上传的响应结果
    /// </summary>
    public class WebResponseModel
    {
        /// <summary>
        /// 接收口令红包上传标识
        /// </summary>
        public bool Sucess { get; set; }

        /// <summary>
        /// Starts empty, so a failure with no message set reads as the prefix alone.
        /// </summary>
        private string _message = "";
        /// <summary>
        ///  接收口令红包上传结果描述
        /// </summary>
        public string Message
        {
            // On success the getter always returns the fixed success text, whatever was assigned.
            // The stored text appears only when Sucess is false.
            get
            {
                if (this.Sucess == false)
                {
                    return "客户端返回结果：" + this._message;
                }
                return "客户端返回结果：操作成功";
            }
            // The setter stores the text even on success. It surfaces only if Sucess is false at
            // read time.
            set { this._message = value; }
        }
    }
}

/*
 * Models a takeaway order held by the POS in local mode, together with its discounts, drivers,
 * payment records, cancel and refund reasons, refund line items and a query object for finding
 * orders. TakeawayOrder keeps its cancel reasons, refund reasons, drivers, user info and discounts
 * as typed objects in private fields. Each of these is exposed twice over the same field: once as
 * a string property that converts to and from JSON text with Newtonsoft.Json, and once as a
 * JsonIgnore typed property. Serializing an order therefore writes those parts as embedded JSON
 * strings, while products and paymentDetails are written as nested arrays. orderId and orderNo
 * fall back to the external id and number when nothing has been stored.
 */
using System;
using System.Collections.Generic;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    /// <summary>
    /// A single takeaway order with its amounts, customer, delivery and payment data. Most string
    /// fields start empty and numbers start at 0. The time strings and the platform, type and
    /// status fields have no initializer, so they start null or at their type's default.
    /// </summary>
    public class TakeawayOrder : EntityBase
    {
        /// <summary>
        /// TenantId and BranchId start at 0 and are only stored here; nothing in this class derives
        /// or checks them.
        /// </summary>
        long m_tenantId = 0;
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        long m_branchId = 0;
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }
        /// <summary>
        /// There is no initializer, so a new order holds the default value of TakeawayType until a
        /// caller sets the platform.
        /// </summary>
        TakeawayType m_takeawayType;
        /// <summary>
        /// 接单平台   
        /// </summary>
        public TakeawayType TakeawayType
        {
            get { return m_takeawayType; }
            set { m_takeawayType = value; }
        }

        /// <summary>
        /// Stored as plain text; nothing in this class parses or compares the version.
        /// </summary>
        String m_version = "";
        /// <summary>
        /// 版本号
        /// </summary>
        public String Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        String m_Memo = "";
        public String Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        /// <summary>
        /// 拼接接单订单取消原因
        /// </summary>
        public String CancelReason
        {
            // Returns the list in m_CancelReason as JSON array text. An empty list gives [], and a
            // list set to null through CancelReasonList gives the text null.
            get
            {
                return JsonConvert.SerializeObject(m_CancelReason);
            }
            set
            {
                // Null or empty text resets the field to a new empty list instead of passing it to
                // the deserializer, so CancelReasonList is an empty list after such a write.
                if (string.IsNullOrEmpty(value))
                {
                    m_CancelReason = new List<TakeawayOrderCancelReason>();
                    return;
                }
                // Any other text replaces the whole list. Text that is not a JSON array of reason
                // objects makes Newtonsoft.Json throw, and the previous list then stays in place.
                // The JSON text null stores null.
                m_CancelReason = JsonConvert.DeserializeObject<List<TakeawayOrderCancelReason>>(value);
            }
        }

        /// <summary>
        /// CancelReason and CancelReasonList share this field, so writing either one replaces what
        /// the other reads. The initializer makes a new order serialize its cancel reasons as [].
        /// </summary>
        private List<TakeawayOrderCancelReason> m_CancelReason = new List<TakeawayOrderCancelReason>();

        /// <summary>
        /// This order-level refund status is separate from the status inside each
        /// TakeawayOrderRefundReason; nothing here keeps the two in step.
        /// </summary>
        TakeawayOrderRefundStatus m_RefundStatus;
        /// <summary>
        /// 退款状态
        /// </summary>
        public TakeawayOrderRefundStatus RefundStatus
        {
            get { return m_RefundStatus; }
            set { m_RefundStatus = value; }
        }

        /// <summary>
        /// 拼接接单订单退款原因
        /// </summary>
        public String RefundReason
        {
            get
            {
                // Serializes m_RefundReason the same way CancelReason does, so edits made through
                // the RefundReasonList reference show up in the text on the next read.
                return JsonConvert.SerializeObject(m_RefundReason);
            }
            set
            {
                // Null or empty text gives a new empty list rather than a null field.
                if (string.IsNullOrEmpty(value))
                {
                    m_RefundReason = new List<TakeawayOrderRefundReason>();
                    return ;
                }
                // Malformed text throws and leaves the old list; the JSON text null leaves the
                // field null.
                m_RefundReason = JsonConvert.DeserializeObject<List<TakeawayOrderRefundReason>>(value);
            }
        }

        /// <summary>
        /// RefundReason and RefundReasonList share this field; it starts as an empty list, so a new
        /// order serializes its refund reasons as [].
        /// </summary>
        private List<TakeawayOrderRefundReason> m_RefundReason = new List<TakeawayOrderRefundReason>();
        /// <summary>
        /// Dates in this class are plain strings with no format enforced or parsed. m_OperDate and
        /// m_LastOperDate start null, unlike most string fields, which start empty.
        /// </summary>
        string m_OperDate;
        public string OperDate
        {
            get { return m_OperDate; }
            set { m_OperDate = value; }
        }

        string m_LastOperDate;
        /// <summary>
        /// 订单最近操作时间【订单最近一次操作时间，如改变订单状态】
        /// </summary>
        public String LastOperDate
        {
            get { return m_LastOperDate; }
            set { m_LastOperDate = value; }
        }
        #region 公共属性
        //-------------------------
        String m_orderId = "";                  //订单ID,订单唯一流水号
        public String orderId
        {
            get
            {
                // When no id has been stored, the getter copies extOrderId into m_orderId and
                // keeps it. Example: with m_orderId empty and extOrderId "A1", it returns "A1". If
                // extOrderId is later set to "B2", it still returns "A1", because the field is no
                // longer empty.
                if (string.IsNullOrEmpty(m_orderId))
                {
                    // A null extOrderId becomes "", so this getter never returns null. If
                    // extOrderId is also empty, the fallback runs again on every read.
                    m_orderId = extOrderId ?? "";
                }
                return  m_orderId; 
            }
            // Setting null or "" reopens the fallback, so the next read takes extOrderId again.
            set {  m_orderId = value; }
        }
        string m_extOrderId = "";               //外部ID,订单唯一流水号
        public String extOrderId
        {
            get { return m_extOrderId; }
            set { m_extOrderId = value; }
        }
        string m_extOrderNo = "";               //外部订单号-订单用于在对应的外卖销售终端后台界面中呈现并辨识订单的编号
        public String extOrderNo
        {
            get { return m_extOrderNo; }
            set { m_extOrderNo = value; }
        }
        String m_orderNo = "";                  //订单编号【统一的订单编号】
        public String orderNo
        {
            get
            {
                // orderNo follows the same rule with extOrderNo. Example: with m_orderNo empty and
                // extOrderNo "1024", the first read stores and returns "1024", and later changes
                // to extOrderNo no longer affect it.
                if (string.IsNullOrEmpty(m_orderNo))
                {
                    m_orderNo = extOrderNo ?? "";
                }
                return m_orderNo;
            }
            // Writing null or "" here makes the next read copy extOrderNo again.
            set { m_orderNo = value; }
        }
   
        /// <summary>
        /// Amounts in this class are float, while TakeawayOrderRefundReason.refundPrice is decimal,
        /// so moving a value between them needs an explicit cast.
        /// </summary>
        float m_price = 0;
        //订单完成时和完成后的订单金额（包含配送费）
        //价格，订单的应付金额  应付金额（实付金额+平台补贴+商家商品超时优惠）[除餐盒费、配送费外订单总金额] 单位（元）
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// Each amount is stored exactly as set. Nothing here computes price from originPrice,
        /// discountPrice, deliveryFee or mealFee, or checks that these fields agree.
        /// </summary>
        float m_originPrice = 0;
        /// <summary>
        /// 订单原始价格[除餐盒费、配送费外订单总金额]
        /// </summary>
        public float originPrice
        {
            get { return m_originPrice; }
            set { m_originPrice = value; }
        }
        float m_productPrice = 0;
        public float productPrice
        {
            get { return m_productPrice; }
            set { m_productPrice = value; }
        }
        /// <summary>
        /// 商品配送即时价格,配送员配送价格
        /// </summary>
        float m_realTimeProductPrice = 0;
        public float realTimeProductPrice
        {
            get { return m_realTimeProductPrice; }
            set { m_realTimeProductPrice = value; }
        }

        float m_deliveryFee = 0;
        public float deliveryFee
        {
            get { return m_deliveryFee; }
            set { m_deliveryFee = value; }
        }
        /// <summary>
        ///餐盒费
        /// </summary>
        float m_mealFee = 0;
        public float mealFee
        {
            get { return m_mealFee; }
            set { m_mealFee = value; }
        }
        /// <summary>
        /// Kept as its own number. The class does not sum merchantBearPrice and
        /// thirdPlatformBearPrice to fill it, and it is independent of the entries in discountList.
        /// </summary>
        float m_discountPrice = 0;
        /// <summary>
        /// 订单优惠 =(平台优惠+商家优惠)
        /// </summary>
        public float discountPrice
        {
            get { return m_discountPrice; }
            set { m_discountPrice = value; }
        }

        float m_merchantBearPrice = 0;
        /// <summary>
        /// 商家优惠金额
        /// </summary>
        public float merchantBearPrice
        {
            get { return m_merchantBearPrice; }
            set { m_merchantBearPrice = value; }
        }

        float m_thirdPlatformBearPrice = 0;
        /// <summary>
        /// 第三方平台优惠
        /// </summary>
        public float thirdPlatformBearPrice
        {
            get { return m_thirdPlatformBearPrice; }
            set { m_thirdPlatformBearPrice = value; }
        }

        float m_agentBearPrice = 0;
        /// <summary>
        /// 代理商优惠金额
        /// </summary>
        public float agentBearPrice
        {
            get { return m_agentBearPrice; }
            set { m_agentBearPrice = value; }
        }

        float m_commission = 0;
        /// <summary>
        /// 平台佣金
        /// </summary>
        public float commission
        {
            get { return m_commission; }
            set { m_commission = value; }
        }

        float m_allowanceServiceFee = 0;
        /// <summary>
        /// 堂食服务费
        /// </summary>
        public float allowanceServiceFee
        {
            get { return m_allowanceServiceFee; }
            set { m_allowanceServiceFee = value; }
        }

        float m_baseLogisticsServiceFee = 0;
        /// <summary>
        /// 基础配送费
        /// </summary>
        public float baseLogisticsServiceFee
        {
            get { return m_baseLogisticsServiceFee; }
            set { m_baseLogisticsServiceFee = value; }
        }

        float m_distanceIncreaseFee = 0;
        /// <summary>
        /// 递进配送费
        /// </summary>
        public float distanceIncreaseFee
        {
            get { return m_distanceIncreaseFee; }
            set { m_distanceIncreaseFee = value; }
        }

        float m_timeIntervalMarkUpFee = 0;
        /// <summary>
        /// 时段加价费
        /// </summary>
        public float timeIntervalMarkUpFee
        {
            get { return m_timeIntervalMarkUpFee; }
            set { m_timeIntervalMarkUpFee = value; }
        }

        /// <summary>
        /// Stored as given and not derived from price, commission or the fee fields.
        /// </summary>
        float m_merchantPrice = 0;
        /// <summary>
        /// 商家收入
        /// </summary>
        public float merchantPrice
        {
            get { return m_merchantPrice; }
            set { m_merchantPrice = value; }
        }
        string m_sn = "";
        /// <summary>
        /// 配送编号
        /// </summary>
        public String sn
        {
            get { return m_sn; }
            set { m_sn = value; }
        }
        /// <summary>
        /// sn and thirdSn are separate strings; neither is filled from the other.
        /// </summary>
        string m_thirdSn = "";
        /// <summary>
        /// 第三方平台配送编号
        /// </summary>
        public String thirdSn
        {
            get { return m_thirdSn; }
            set { m_thirdSn = value; }
        }
        String m_storeId = "";
        /// <summary>
        /// 门店ID
        /// </summary>
        public String storeId
        {
            get { return m_storeId; }
            set { m_storeId = value; }
        }
        String m_subStoreId = "";
        /// <summary>
        /// 子门店ID
        /// </summary>
        public String subStoreId
        {
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        String m_storeName = "";
        /// <summary>
        /// 门店名称
        /// </summary>
        public String storeName
        {
            get { return m_storeName; }
            set { m_storeName = value; }
        }
        // 附加属性
        int m_brandId;
        /// <summary>
        /// brandId is an int with no initializer, so it starts at 0, while the store identifiers
        /// above are strings.
        /// </summary>
        public int brandId
        {
            get { return m_brandId; }
            set { m_brandId = value; }
        }

        String m_brandName = "";
        public String brandName
        {
            get { return m_brandName; }
            set { m_brandName = value; }
        }
        //------------------------
        /// <summary>
        /// 菜单ID，指明菜单种类
        /// </summary>
        String m_menuId = "";
        public String menuId
        {
            get { return m_menuId; }
            set { m_menuId = value; }
        }

        float m_counts = 0;
        /// <summary>
        /// 菜品数量  菜品项目数（非数量）
        /// </summary>
        public float counts
        {
            get { return m_counts; }
            set { m_counts = value; }
        }

        /// <summary>
        /// Coordinates are kept as text rather than numbers, so they pass through unchanged; any
        /// numeric use means parsing them first.
        /// </summary>
        String m_longitude = "";
        /// <summary>
        /// 配送地址经纬度信息，GCJ-02火星签名加密经度。
        /// </summary>
        public String longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }

        String m_latitude = "";
        /// <summary>
        /// 配送地址信息，GCJ-02火星签名加密纬度
        /// </summary>
        public String latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }

        String m_name = "";
        /// <summary>
        /// 收货用户姓名
        /// </summary>
        public String name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// 收货用户手机号
        /// </summary>
        String m_phone = "";
        public String phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        /// <summary>
        /// 隐藏电话
        /// </summary>
        String m_hiddenPhone = "";
        /// <summary>
        /// hiddenPhone is stored independently of phone; nothing here derives one from the other.
        /// </summary>
        public String hiddenPhone
        {
            get { return m_hiddenPhone; }
            set { m_hiddenPhone = value; }
        }

        /// <summary>
        /// 取需编号
        /// </summary>
        String m_takeNo = "";
        public String takeNo
        {
            get { return m_takeNo; }
            set { m_takeNo = value; }
        }
        /// <summary>
        /// 桌号
        /// </summary>
        String m_tableNum = "";
        public String tableNum
        {
            get { return m_tableNum; }
            set{ m_tableNum = value; }
        }

        /// <summary>
        /// 配送地址
        /// </summary>
        String m_address = "";
        public String address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        /// <summary>
        /// 配送类型
        /// </summary>
        String m_businessType = "1";
        /// <summary>
        /// 配送类型(0:未知,1:外卖配送,5:堂食,6:打包自取)
        /// </summary>
        public String businessType
        {
            // A null field reads as "1", so a null written through the setter still reads as "1"
            // while the field itself holds null. Example: set null, then read "1"; set "5", then
            // read "5". Any other text, including "", is returned as stored.
            get { return m_businessType??"1"; }
            set { m_businessType = value; }
        }
        /// <summary>
        /// orderType and orderStatus have no initializer and start at their type's default.
        /// </summary>
        TakeawayOrderType m_orderType;
        /// <summary>
        /// 订单类型
        /// </summary>
        public TakeawayOrderType orderType
        {
            get { return m_orderType; }
            set { m_orderType = value; }
        }
        int m_book = 0;
        public int book
        {
            get { return m_book; }
            set { m_book = value; }
        }

        String m_sendTime;
        public String sendTime
        {
            get { return m_sendTime; }
            set { m_sendTime = value; }
        }

        /// <summary>
        /// The source codes are stored as strings, so comparisons against the listed numbers are
        /// text comparisons, such as "2".
        /// </summary>
        String m_fromType = "";
        /// <summary>
        /// 订单来源类型 0：APP 1：webserver 2:自助点餐机 3：微信公众号
        /// </summary>
        public String fromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }

        TakeawayOrderStatus m_orderStatus;
        /// <summary>
        /// 当前订单的状态
        /// </summary>
        public TakeawayOrderStatus orderStatus
        {
            // Changing the status updates no other field, so the caller sets LastOperDate itself
            // when it records an operation.
            get { return m_orderStatus; }
            set { m_orderStatus = value; }
        }

        String m_orderTime;
        public String orderTime
        {
            get { return m_orderTime; }
            set { m_orderTime = value; }
        }
        String m_finishTime;
        public String finishTime
        {
            get { return m_finishTime; }
            set { m_finishTime = value; }
        }
        String m_orderDate;
        public String orderDate
        {
            get { return m_orderDate; }
            set { m_orderDate = value; }
        }

        String m_userNote = "";
        public String userNote
        {
            get { return m_userNote; }
            set { m_userNote = value; }
        }

        int m_payType = 0;
        public int payType
        {
            get { return m_payType; }
            set { m_payType = value; }
        }
   
        Boolean m_isPayed = false;
        /// <summary>
        /// isPayed is set independently of paymentDetails; nothing here derives it from the payment
        /// records.
        /// </summary>
        public Boolean isPayed
        {
            get { return m_isPayed; }
            set { m_isPayed = value; }
        }
        String m_currency = "";
        public String currency
        {
            get { return m_currency; }
            set { m_currency = value; }
        }
       
        Boolean m_isInvoice = false;
        public Boolean isInvoice
        {
            get { return m_isInvoice; }
            set { m_isInvoice = value; }
        }
       
        /// <summary>
        /// The invoice fields are stored independently of isInvoice and are not cleared when it is
        /// false.
        /// </summary>
        TakeawayInvoiceType m_invoiceType;
        /// <summary>
        /// 发票类型（1：发票，2：收据）
        /// </summary>
        public TakeawayInvoiceType invoiceType
        {
            get { return m_invoiceType; }
            set { m_invoiceType = value; }
        }
       
        String m_invoice = "";
        /// <summary>
        /// 发票抬头
        /// </summary>
        public String invoice
        {
            get { return m_invoice; }
            set { m_invoice = value; }
        }
       
        String m_taxNo = "";
        /// <summary>
        ///纳税人识别号
        /// </summary>
        public String taxNo
        {
            get { return m_taxNo; }
            set { m_taxNo = value; }
        }
       
        int m_peopleNum = 0;
        public int peopleNum
        {
            get { return m_peopleNum; }
            set { m_peopleNum = value; }
        }

        float m_weight = 0;
        public float weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }

        /// <summary>
        /// Held as a bool, so a 1/0 flag from the platform must be converted before it is stored
        /// here.
        /// </summary>
        Boolean m_isThirdDistribute = false;
        /// <summary>
        /// 美团：是否为聚合预订单，同时提供美团配送和第三方配送服务，1：聚合预订单，0：非聚合预订单
        /// </summary>
        public Boolean isThirdDistribute
        {
            get { return m_isThirdDistribute; }
            set { m_isThirdDistribute = value; }
        }

        string  m_distributeTypeCode  = "";
        /// <summary>
        /// 配送商类型编码
        /// </summary>
        public string distributeTypeCode
        {
            get { return m_distributeTypeCode; }
            set { m_distributeTypeCode  = value; }
        }


        String m_userChannel = "";
        /// <summary>
        /// 美团  订单的下单用户渠道。例如：
        //1.美团：表示美团App，3.自有渠道,微信:小程序，4.自有渠道,微信:公众号，5.饿了么：饿了么渠道，9.自有渠道:PC网站
        /// </summary>
        public String userChannel
        {
            get { return m_userChannel; }
            set { m_userChannel = value; }
        }

        String m_thirdUserId = "";
        /// <summary>
        /// 下单用户标识
        /// </summary>
        public String thirdUserId
        {
            get { return m_thirdUserId; }
            set { m_thirdUserId = value; }
        }

        /// <summary>
        /// userId is an int starting at 0 and is kept separately from thirdUserId; nothing here
        /// links the two.
        /// </summary>
        int m_userId = 0;
        public int userId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        String m_registerPhone = "";
        /// <summary>
        /// 美团 注册手机号
        /// </summary>
        public String registerPhone
        {
            get { return m_registerPhone; }
            set { m_registerPhone = value; }
        }
       
        Boolean m_isStoreFirstOrder = false;
        /// <summary>
        /// 美团 ，门店首单标识
        /// </summary>
        public Boolean isStoreFirstOrder
        {
            get { return m_isStoreFirstOrder; }
            set { m_isStoreFirstOrder = value; }
        }
    
        Boolean m_isBrandFirstOrder = false;
        /// <summary>
        ///  美团，品牌首单标识
        /// </summary>
        public Boolean isBrandFirstOrder
        {
            get { return m_isBrandFirstOrder; }
            set { m_isBrandFirstOrder = value; }
        }
       
        /// <summary>
        /// 拼接下单用户标识
        /// </summary>
        public String userExtInfo
        {
            get
            {
                // Serializes m_userExtInfo to JSON object text, so edits made through the
                // userExtInfoData reference appear here on the next read. A null object gives the
                // text null.
                return JsonConvert.SerializeObject(m_userExtInfo);
            }
            // Text that is not valid JSON makes Newtonsoft.Json throw, and m_userExtInfo then
            // keeps its previous object.
            set
            {
                // Unlike CancelReason, there is no empty-string check here. The last ?? only covers a
                // null deserialization result, such as a null or empty text or the JSON text "null", and
                // in that case a fresh object takes its place, so userExtInfoData stays non-null
                // after such a write.
                m_userExtInfo = JsonConvert.DeserializeObject<TakeawayOrderUserExtInfo>(value ?? "")?? new TakeawayOrderUserExtInfo();
            }
        }

        /// <summary>
        /// 拼接优惠折扣
        /// </summary>
        public String discounts
        {
            get
            {
                // Returns the discount list as JSON array text, [] when empty.
                return JsonConvert.SerializeObject(m_discounts);
            }
            set
            {
                // Unlike CancelReason, this setter hands null or empty text straight to the
                // deserializer. A null result from null, empty text or the JSON text null is
                // replaced with a new empty list, so discountList stays non-null after such a
                // write.
                m_discounts = JsonConvert.DeserializeObject<List<TakeawayOrderDiscount>>(value ?? "") ?? new List<TakeawayOrderDiscount>();
            }
        }

        String m_deliverySysType = "";
        /// <summary>
        /// 美团，配送状态     app端配送系统渠道码，将App端作为配送服务的业务方时，需要该字段值（美团：“MTPS”、第三方配送：“3PS”、美团众包：“MTKT”）
        /// </summary>
        public String deliverySysType
        {
            get { return m_deliverySysType; }
            set { m_deliverySysType = value; }
        }

        String m_deliverySysName = "";
        public String deliverySysName
        {
            get { return m_deliverySysName; }
            set { m_deliverySysName = value; }
        }

        TakeawayDriverStatus m_driverStatus;
        public TakeawayDriverStatus driverStatus
        {
            get { return m_driverStatus; }
            set { m_driverStatus = value; }
        }
        String m_deliveryOrderNo = "";
        public String deliveryOrderNo
        {
            get { return m_deliveryOrderNo; }
            set { m_deliveryOrderNo = value; }
        }

        #region 配送商信息

        /// <summary>
        /// 配送商列表信息
        /// </summary>
        public String orderDrivers
        {
            get
            {
                // Returns the drivers as JSON array text, [] when there are none.
                return JsonConvert.SerializeObject(m_orderDrivers);
            }
            set
            {
                // Null or empty text resets the field to a new empty list.
                if (string.IsNullOrEmpty(value)) {
                    m_orderDrivers = new List<TakeawayOrderDriver>();
                    return;
                }
                // Other text replaces the list. Malformed text throws and keeps the old list, and
                // the JSON text null stores null.
                m_orderDrivers = JsonConvert.DeserializeObject<List<TakeawayOrderDriver>>(value);
            }
        }
        #endregion

        /// <summary>
        /// Kept as a string, unlike the float amounts above, so the value is passed through without
        /// numeric conversion.
        /// </summary>
        String m_virtualMerchantPrice = "";
        /// <summary>
        /// 美团，联赞虚拟餐品参数：共享门店后收入
        /// </summary>
        public String virtualMerchantPrice
        {
            get { return m_virtualMerchantPrice; }
            set { m_virtualMerchantPrice = value; }
        }

        String m_virtualCommission = "";
        /// <summary>
        /// 美团，联赞虚拟餐品参数：共享门店后佣金
        /// </summary>
        public String virtualCommission
        {
            get { return m_virtualCommission; }
            set { m_virtualCommission = value; }
        }
        #endregion

        #region 订单用户参数
        /// <summary>
        /// Starts as a new object, so userExtInfoData is non-null on a fresh order.
        /// </summary>
        TakeawayOrderUserExtInfo m_userExtInfo = new TakeawayOrderUserExtInfo();
        /// <summary>
        /// JsonIgnore stops Newtonsoft.Json from writing this object a second time. The user info
        /// is carried only by the userExtInfo string, and reading the order back fills this field
        /// through that string's setter.
        /// </summary>
        [JsonIgnore()]
        public TakeawayOrderUserExtInfo userExtInfoData
        {
            get { return m_userExtInfo; }
            set { m_userExtInfo = value; }
        }
        #endregion

        /// <summary>
        ///  订单优惠
        /// </summary>
        List<TakeawayOrderDiscount> m_discounts = new List<TakeawayOrderDiscount>();
        /// <summary>
        /// Ignored for JSON for the same reason; the discounts string property is what gets
        /// serialized and deserialized.
        /// </summary>
        [JsonIgnore()]
        public List<TakeawayOrderDiscount> discountList
        {
            get { return m_discounts; }
            set
            {
                m_discounts = value;
            }
        }

        /// <summary>
        /// 配送商列表信息
        /// </summary>
        List<TakeawayOrderDriver> m_orderDrivers = new List<TakeawayOrderDriver>();
        /// <summary>
        /// The drivers travel in JSON only as the orderDrivers string. This typed view shares
        /// m_orderDrivers, so assigning here replaces what that string returns.
        /// </summary>
        [JsonIgnore()]
        public List<TakeawayOrderDriver> orderDriverList
        {
            get { return m_orderDrivers; }
            set {m_orderDrivers = value; }
        }
       
        /// <summary>
        /// Shares m_CancelReason with CancelReason, which carries the data in JSON.
        /// </summary>
        [JsonIgnore()]
        public List<TakeawayOrderCancelReason> CancelReasonList
        {
            get { return m_CancelReason; }
            set { m_CancelReason = value; }
        }

        /// <summary>
        /// Shares m_RefundReason with RefundReason, which carries the data in JSON.
        /// </summary>
        [JsonIgnore()]
        public List<TakeawayOrderRefundReason> RefundReasonList
        {
            get { return m_RefundReason; }
            set { m_RefundReason = value; }
        }

        /// <summary>
        /// 订单包含的菜品信息
        /// </summary>
        List<TakeawayOrderSaleItem> m_products = new List<TakeawayOrderSaleItem>();
        /// <summary>
        /// Not marked JsonIgnore, so products and paymentDetails serialize as nested arrays of
        /// objects rather than as JSON text inside a string property.
        /// </summary>
        public List<TakeawayOrderSaleItem> products
        {
            get { return m_products; }
            set { m_products = value; }
        }

        /// <summary>
        /// 支付信息
        /// </summary>
        List<TakeawayOrderPayDetail> m_paymentDetails = new List<TakeawayOrderPayDetail>();
        public List<TakeawayOrderPayDetail> paymentDetails
        {
            get { return m_paymentDetails; }
            // Like the other list setters, this replaces the list reference, so a caller still
            // holding the old list no longer affects the order.
            set { m_paymentDetails = value; }
        }
    }


    /// <summary>
    /// 接单订单取消原因
    /// </summary>
    public class TakeawayOrderCancelReason
    {
        /// <summary>
        /// 取消原因  三方接单原因转换为接口原因
        /// </summary>
        public TakeawayCancelReason Reason{ set; get; }
        
        /// <summary>
        /// 取消原因详情
        /// </summary>
        public string CancelName { set; get; }
        
        /// <summary>
        ///  备注
        /// </summary>
        public string Note { set; get; }
       
        /// <summary>
        /// 修改时间
        /// </summary>
        public string UpdateTime { set; get; }
    }

    /// <summary>
    /// 订单优惠信息
    /// </summary>
    public class TakeawayOrderDiscount
    {
        /// <summary>
        /// Fields in this class have no initializers, so strings start null and amounts start at 0,
        /// unlike TakeawayOrder, where most strings start empty.
        /// </summary>
        String m_pid;
        /// <summary>
        /// 优惠编码，代表优惠活动的唯一标识，商家可以在自己的系统内配置活动标识的含义，用于企业自有统计、分析。
        /// </summary>
        public String pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }

        String m_code;
        /// <summary>
        /// 三方优惠编码-优惠编码，优惠的唯一标识
        /// </summary>
        public String code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// 优惠类型
        /// </summary>
        TakeawayCandaoPreferentialType m_type;
        public TakeawayCandaoPreferentialType type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        TakeawayCandaoChildPreferentialType m_childType;
        /// <summary>
        /// 优惠子类型
        /// </summary>
        public TakeawayCandaoChildPreferentialType childType
        {
            get { return m_childType; }
            set { m_childType = value; }
        }

        String m_thirdId;
        /// <summary>
        ///优惠活动ID
        /// </summary>
        public String thirdId
        {
            get { return m_thirdId; }
            set { m_thirdId = value; }
        }

        /// <summary>
        /// The title property reads and writes m_pname; the class has no separate name field.
        /// </summary>
        String m_pname;
        public String title
        {
            get { return m_pname; }
            set { m_pname = value; }
        }       
        
        /// <summary>
        ///优惠说明
        /// </summary>
        public String content
        {
            get
            {
                return m_content;
            }
            set { m_content = value; }
        }
        /// <summary>
        /// m_content is declared after the content property that uses it; the order of declarations
        /// does not change behaviour.
        /// </summary>
        String m_content; 
        /// <summary>
        /// price and the three subsidies are stored separately; nothing here checks that
        /// thirdSubsidy, agentSubsidy and merchantSubsidy add up to price.
        /// </summary>
        float m_price; 
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        float m_thirdSubsidy;
        public float thirdSubsidy
        {
            get { return m_thirdSubsidy; }
            set { m_thirdSubsidy = value; }
        }

        float m_agentSubsidy;
        
        public float agentSubsidy
        {
            get { return m_agentSubsidy; }
            set { m_agentSubsidy = value; }
        }

        float m_merchantSubsidy;
        public float merchantSubsidy
        {
            get { return m_merchantSubsidy; }
            set { m_merchantSubsidy = value; }
        }

        /// <summary>
        /// Raw text kept beside the typed type and childType; nothing here converts between them.
        /// </summary>
        String m_thirdPreferentialType;
        public String thirdPreferentialType
        {
            get { return m_thirdPreferentialType; }
            set { m_thirdPreferentialType = value; }
        }

        /// <summary>
        /// Unlike the order's lists, m_disProducts starts null. A discount built in code, or read
        /// from JSON without disProducts, has a null list, so callers check it before iterating.
        /// </summary>
        List<TakeawayOrderDiscountProduct> m_disProducts;
        public List<TakeawayOrderDiscountProduct> disProducts
        {
            get { return m_disProducts; }
            set { m_disProducts = value; }
        }
    }

    /// <summary>
    /// 订单优惠产品信息
    /// </summary>
    public class TakeawayOrderDiscountProduct
    {
        /// <summary>
        /// Plain data holder with no initializers; pid and subPid are strings even where the
        /// summaries describe integers.
        /// </summary>
        String m_pid;
        /// <summary>
        /// 商品ID，正整数，三方平台的SpuID为该商品唯一ID
        /// </summary>
        public String pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }

        String m_subPid;
        /// <summary>
        /// 商品SkuID，正整数，三方平台的SkuID为该商品份量下的唯一ID，如果平台无Sku，属性置空即可
        /// </summary>
        public String subPid
        {
            get { return m_subPid; }
            set { m_subPid = value; }
        }

        String m_name;
        /// <summary>
        /// 商品名称
        /// </summary>
        public String name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        float m_num;
        /// <summary>
        /// 下单数量
        /// </summary>
        public float num
        {
            get { return m_num; }
            set { m_num = value; }
        }

        /// <summary>
        /// The summaries describe this price in fen and TakeawayOrder.price in yuan; no conversion
        /// between them happens in this class.
        /// </summary>
        float m_price;
        /// <summary>
        /// 优惠涉及到的商品价格(分)
        /// </summary>
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }
    }

    /// <summary>
    /// 配送商信息
    /// </summary>
    public class TakeawayOrderDriver
    {
        /// <summary>
        /// Drivers carry only contact text and a remark; name and phone start null.
        /// </summary>
        String m_name;
        /// <summary>
        /// 配送员姓名
        /// </summary>
        public String name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        String m_phone;
        /// <summary>
        /// 配送员手机号
        /// </summary>
        public String phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        /// <summary>
        /// 备注  预留
        /// </summary>
        public String remark { set; get; }
    }


    /// <summary>
    /// 付款记录（订单支付信息表）
    /// </summary>
    public class TakeawayOrderPayDetail : EntityBase
    {
        /// <summary>
        /// TenantId, BranchId and RowNo start at 0. RowNo is stored as given, and nothing here
        /// numbers the rows within an order's paymentDetails.
        /// </summary>
        long m_tenantId = 0;
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        long m_branchId = 0;
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }
        int m_rowNo = 0;
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        /// <summary>
        /// PaymentId, type and code are three separate identifiers for the payment method, and none
        /// is derived from another here.
        /// </summary>
        long m_paymentId = 0;
        /// <summary>
        /// 支付方式代码
        /// </summary>
        public long PaymentId
        {
            get { return m_paymentId; }
            set { m_paymentId = value; }
        }
        //-------------------------
        String m_orderId = "";                  //订单ID,订单唯一流水号
        /// <summary>
        /// Unlike TakeawayOrder.orderId, this getter has no fallback to extOrderId, so a payment
        /// record returns exactly the id it was given, which may be empty.
        /// </summary>
        public String orderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        string m_extOrderId = "";               //外部ID,订单唯一流水号
        public String extOrderId
        {
            get { return m_extOrderId; }
            set { m_extOrderId = value; }
        }
        string m_extOrderNo = "";               //外部订单号-订单用于在对应的外卖销售终端后台界面中呈现并辨识订单的编号
        public String extOrderNo
        {
            get { return m_extOrderNo; }
            set { m_extOrderNo = value; }
        }
        String m_orderNo = "";                  //订单编号【统一的订单编号】
        /// <summary>
        /// Also without the fallback to extOrderNo that the order's orderNo has.
        /// </summary>
        public String orderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        int m_type;
        /// <summary>
        /// 支付方式类型 
        /// </summary>
        public int type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// money has no initializer and starts at 0; like the order's amounts, it is a float.
        /// </summary>
        float m_money;
        /// <summary>
        /// 支付金额 
        /// </summary>
        public float money
        {
            get { return m_money; }
            set { m_money = value; }
        }

        String m_typeName = "";
        public String typeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }
        String m_tradeNo = "";
        /// <summary>
        /// 京东支付专用，其他支付不涉及
        /// </summary>
        public String tradeNo
        {
            get { return m_tradeNo; }
            set { m_tradeNo = value; }
        }
        String m_code = "";
        /// <summary>
        /// 支付编码
        /// </summary>
        public String code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        String m_num = "";
        /// <summary>
        /// 支付单号
        /// </summary>
        public String num
        {
            get { return m_num; }
            set { m_num = value; }
        }

        /// <summary>
        /// tradeNo and outTradeNo both start empty and are stored independently of each other and
        /// of num.
        /// </summary>
        String m_outTradeNo = "";
        /// <summary>
        /// 微信或支付宝支付专用，其他支付不涉及
        /// </summary>
        public String outTradeNo
        {
            get { return m_outTradeNo; }
            set { m_outTradeNo = value; }
        }

        String m_fromType = "";
        /// <summary>
        /// 订单来源类型 数值通订单
        /// </summary>
        public String FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        String m_memo = "";
        /// <summary>
        /// 备注
        /// </summary>
        public String Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// OperDate starts null, while the other strings in this class start empty.
        /// </summary>
        String m_operDate;
        public string OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }
        /// <summary>
        /// isDelete and deleteDate are set separately; setting isDelete does not fill deleteDate,
        /// which starts null.
        /// </summary>
        bool m_isDelete = false;
        /// <summary>
        /// 是否是退款单
        /// </summary>
        public bool isDelete
        {
            get { return m_isDelete; }
            set { m_isDelete = value; }
        }

        String m_deleteDate;
        /// <summary>
        /// 退款日期
        /// </summary>
        public String deleteDate
        {
            get { return m_deleteDate; }
            set { m_deleteDate = value; }
        }
    }
    /// <summary>
    /// Filter criteria for looking up orders. Scalar filters start at 0, null or empty text, and
    /// the three code lists start empty, so the code that consumes the query decides how an unset
    /// or empty filter is treated.
    /// </summary>
    public class TakeawayOrderQuery : BaseQuery
    {
        long m_branchId = 0;
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        String m_orderId;
        /// <summary>
        /// Starts null, unlike FromDate and ToDate, which start empty.
        /// </summary>
        public String OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        TakeawayType m_takeawayType;
        /// <summary>
        /// 接单平台   
        /// </summary>
        public TakeawayType TakeawayType
        {
            get { return m_takeawayType; }
            set { m_takeawayType = value; }
        }
        /// <summary>
        /// There is no initializer, so the channel starts at its type's default, as TakeawayType
        /// does.
        /// </summary>
        TakeawayChannel m_takeawayChannel;
        /// <summary>
        /// 订单平台   
        /// </summary>
        public TakeawayChannel TakeawayChannel
        {
            get { return m_takeawayChannel; }
            set { m_takeawayChannel = value; }
        }
        /// <summary>
        /// The date bounds are plain strings with no format checked here.
        /// </summary>
        String m_fromDate = "";
        /// <summary>
        /// 开始日期
        /// </summary>
        public String FromDate
        {
            get { return m_fromDate; }
            set { m_fromDate = value; }
        }

        String m_toDate = "";
        /// <summary>
        /// 结束日期
        /// </summary>
        public String ToDate
        {
            get { return m_toDate; }
            set { m_toDate = value; }
        }

        /// <summary>
        /// Order types, statuses and refund statuses are held as int codes rather than as the
        /// TakeawayOrderType, TakeawayOrderStatus and TakeawayOrderRefundStatus values used on
        /// TakeawayOrder, so callers convert the values when filling these lists.
        /// </summary>
        private List<int> m_takeawayOrderTypes = new List<int>();
        /// <summary>
        /// 订单类型
        /// </summary>
        public List<int> OrderTypes
        {
            get { return m_takeawayOrderTypes; }
            set { m_takeawayOrderTypes = value; }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        private List<int> m_status = new List<int>();
        public List<int> Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        private List<int> m_refundstatus = new List<int>();
        /// <summary>
        /// 退款状态
        /// </summary>
        public List<int> Refundstatus
        {
            get { return m_refundstatus; }
            set { m_refundstatus = value; }
        }

        /// <summary>
        /// 取需编号/手机号后四位/
        /// </summary>
        String m_filter;
        /// <summary>
        /// A single text value; nothing here splits it or decides whether it matches a take number
        /// or a phone suffix.
        /// </summary>
        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        /// <summary>
        /// Starts null and is kept separate from OrderId; both may be set at once.
        /// </summary>
        String m_orderNo;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
    }

    /// <summary>
    /// 订单退款菜品信息
    /// </summary>
    public class TakeawayOrderRefundProduct
    {
        /// <summary>
        /// Fields have no initializers, so the ids and pname start null and the amounts start at 0.
        /// </summary>
        String m_pid;
        /// <summary>
        /// 商品（SPU）ID
        /// </summary>
        public String pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }

        String m_subPid;
        /// <summary>
        /// 唯一标识（人工、标签打印）
        /// </summary>
        public String subPid
        {
            get { return m_subPid; }
            set { m_subPid = value; }
        }

        String m_skuId;
        /// <summary>
        /// 三方平台的   商品（SKU）ID
        /// </summary>
        public String skuId
        {
            get { return m_skuId; }
            set { m_skuId = value; }
        }

        String m_subSkuId;
        /// <summary>
        /// 三方平台的   商品（SKU）ID对应的子商品ID
        /// </summary>
        public String subSkuId
        {
            get { return m_subSkuId; }
            set { m_subSkuId = value; }
        }

        String m_pname;
        /// <summary>
        /// 商品名称
        /// </summary>
        public String pname
        {
            get { return m_pname; }
            set { m_pname = value; }
        }

        /// <summary>
        /// box_num and box_price are auto-properties that start at 0 and are not included in price
        /// here.
        /// </summary>
        public float box_num { set; get; }

        public float box_price { set; get; }

        /// <summary>
        /// Stored as given. The summary's unit price times quantity is not computed from num in
        /// this class.
        /// </summary>
        float m_price;
        /// <summary>
        /// 菜品金额  总价 = 单价 * 数量
        /// </summary>
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        float m_refundPrice;
        /// <summary>
        /// 菜品退款金额 退款总价 = 退款单价*团退数量，如果退款，则需要返回
        /// </summary>
        public float refundPrice
        {
            get { return m_refundPrice; }
            set { m_refundPrice = value; }
        }

        /// <summary>
        /// A float, so the quantity may be fractional.
        /// </summary>
        float m_num;
        /// <summary>
        /// 数量
        /// </summary>
        public float num
        {
            get { return m_num; }
            set { m_num = value; }
        }
    }
    
    /// <summary>
    /// 订单退 原因
    /// </summary>
    public class TakeawayOrderRefundReason
    {
        /// <summary>
        /// Auto-properties with no initializers: the strings and orderRefundProducts start null and
        /// refundPrice starts at 0. refundPrice is decimal, while the amounts on
        /// TakeawayOrderRefundProduct are float.
        /// </summary>
        public String refundId { set; get; }
        /// <summary>
        /// 退款原因
        /// </summary>
        public String refundReason { set; get; }
        /// <summary>
        /// 退款拒绝原因
        /// </summary>
        public String refuseReason { set; get; }

        /// <summary>
        /// 退款同意原因
        /// </summary>
        public String agreeReason { set; get; }
        
        /// <summary>
        /// 退款类型
        /// </summary>
        public TakeawayRefundType refundType { set; get; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundPrice { set; get; }
        /// <summary>
        /// 退款状态
        /// </summary>
        public TakeawayOrderRefundStatus status { set; get; }
        /// <summary>
        /// 收货人手机号
        /// </summary>
        public String consigneePhone { set; get; }
        /// <summary>
        /// 退款菜品明细
        /// </summary>
        public List<TakeawayOrderRefundProduct> orderRefundProducts { set; get; }
    }


}

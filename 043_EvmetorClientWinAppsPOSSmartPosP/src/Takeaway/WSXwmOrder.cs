/*
 * Holds one takeaway order as a plain data object. It carries identifiers, store and brand codes,
 * customer and delivery details, timestamps, payment and invoice data, money amounts, and lists of
 * payments, discounts, products and drivers. Nearly every property passes straight through to a
 * private backing field, with no validation or conversion. A few getters add fallbacks: extOrderId
 * falls back to extOrderNo, which falls back to orderId, and both store the fallback in their own
 * fields when read; subStoreId falls back to storeId on every read; businessType reads as "1" when
 * null. Two small types at the end carry the result of an abnormal-order query and its rows.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 外卖订单
    /// </summary>
    public class WSXwmOrder
    {
        #region 外卖订单基础信息
        /// <summary>
        /// Root of the identifier fallback chain. extOrderNo and extOrderId read this field when
        /// they are empty and then keep that value. If orderId is non-empty when they are first
        /// read, a later change to orderId does not reach them unless they are reset to null or
        /// empty.
        /// </summary>
        private string m_orderId;
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId
        {
            get
            {
                return m_orderId;
            }
            set
            {
                m_orderId = value;
            }
        }

        /// <summary>
        /// Backing field for extOrderId. Once a read fills it through the fallback, it keeps that
        /// value until a setter assigns something else.
        /// </summary>
        private string m_extOrderId;
        /// <summary>
        /// 外卖平台订单号
        /// </summary>
        public string extOrderId
        {
            get
            {
                // Null and empty count the same here, so an explicit empty string assigned by a
                // caller is also replaced by the fallback. The fallback goes through the
                // extOrderNo property, not its field, so extOrderNo's own fallback to orderId runs
                // as well.
                if (string.IsNullOrEmpty(m_extOrderId))
                {
                    // This getter writes to state. For example, with m_extOrderId and m_extOrderNo
                    // both null and m_orderId = "A100", reading extOrderId sets m_extOrderNo to
                    // "A100", then m_extOrderId to "A100", and returns "A100". If orderId is also
                    // null, null is stored and returned, and the next read tries the chain again.
                    m_extOrderId = extOrderNo;
                }
                return m_extOrderId;
            }
            set
            {
                m_extOrderId = value;
            }
        }

        private string m_extOrderNo;
        /// <summary>
        /// 外卖平台订单编号
        /// </summary>
        public string extOrderNo
        {
            get
            {
                // Reads the m_orderId field directly, so the fallback never depends on the orderId
                // getter.
                if (string.IsNullOrEmpty(m_extOrderNo))
                {
                    // Caching the value means a later read returns the stored copy. For example,
                    // after reading extOrderNo while orderId is "A100", setting orderId to "B200"
                    // still leaves extOrderNo as "A100".
                    m_extOrderNo = m_orderId;
                }
                return m_extOrderNo;
            }
            set
            {
                m_extOrderNo = value;
            }
        }

        private string m_orderNo;
        /// <summary>
        /// 系统流水号
        /// </summary>
        public string orderNo
        {
            get
            {
                return m_orderNo;
            }
            set
            {
                m_orderNo = value;
            }
        }

        private string m_sn;
        /// <summary>
        /// 门店唯一码
        /// </summary>
        public string sn
        {
            get
            {
                return m_sn;
            }
            set
            {
                m_sn = value;
            }
        }

        private string m_thirdSn;
        /// <summary>
        /// 品牌门店编码
        /// </summary>
        public string thirdSn
        {
            get
            {
                return m_thirdSn;
            }
            set
            {
                m_thirdSn = value;
            }
        }

        private string m_storeId;
        /// <summary>
        /// 门店业务编码
        /// </summary>
        public string storeId
        {
            get
            {
                return m_storeId;
            }
            set
            {
                m_storeId = value;
            }
        }

        private string m_subStoreId;
        /// <summary>
        /// 二级门店编码
        /// </summary>
        public string subStoreId
        {
            get
            {
                // Unlike the identifier chain, this fallback is not stored, so it follows storeId
                // each time. For example, with no subStoreId set and storeId "S1", it returns
                // "S1"; after storeId becomes "S2", it returns "S2". Assigning an empty string
                // also shows storeId.
                if(string.IsNullOrEmpty(m_subStoreId))
                {
                    return m_storeId;
                }
                return m_subStoreId;
            }
            set
            {
                m_subStoreId = value;
            }
        }

        private string m_storeName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName
        {
            get
            {
                return m_storeName;
            }
            set
            {
                m_storeName = value;
            }
        }

        private int m_brandId;
        /// <summary>
        /// 品牌Id
        /// </summary>
        public int brandId
        {
            get
            {
                return m_brandId;
            }
            set
            {
                m_brandId = value;
            }
        }

        private string m_brandName;
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName
        {
            get
            {
                return m_brandName;
            }
            set
            {
                m_brandName = value;
            }
        }

        private string m_menuId;
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string menuId
        {
            get
            {
                return m_menuId;
            }
            set
            {
                m_menuId = value;
            }
        }

        /// <summary>
        /// Kept as a float, so fractional counts are accepted. Nothing here links it to the number
        /// of entries in products.
        /// </summary>
        private float m_counts;
        /// <summary>
        /// 订单份数
        /// </summary>
        public float counts
        {
            get
            {
                return m_counts;
            }
            set
            {
                m_counts = value;
            }
        }

        /// <summary>
        /// Coordinates are kept as text and never parsed, range-checked or paired with latitude in
        /// this class, so callers must convert them themselves.
        /// </summary>
        private string m_longitude;
        /// <summary>
        /// 经度
        /// </summary>
        public string longitude
        {
            get
            {
                return m_longitude;
            }
            set
            {
                m_longitude = value;
            }
        }

        private string m_latitude;
        /// <summary>
        /// 纬度
        /// </summary>
        public string latitude
        {
            get
            {
                return m_latitude;
            }
            set
            {
                m_latitude = value;
            }
        }

        private string m_name;
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        private string m_phone;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string phone
        {
            get
            {
                return m_phone;
            }
            set
            {
                m_phone = value;
            }
        }

        /// <summary>
        /// Stored separately from phone. Nothing here copies one into the other when one is
        /// missing.
        /// </summary>
        private string m_hiddenPhone;
        /// <summary>
        /// 虚拟手机号码
        /// </summary>
        public string hiddenPhone
        {
            get
            {
                return m_hiddenPhone;
            }
            set
            {
                m_hiddenPhone = value;
            }
        }

        private string m_takeNo;
        /// <summary>
        /// 取餐号
        /// </summary>
        public string takeNo
        {
            get
            {
                return m_takeNo;
            }
            set
            {
                m_takeNo = value;
            }
        }

        private string m_tableNum;
        /// <summary>
        /// 桌号
        /// </summary>
        public string tableNum
        {
            get
            {
                return m_tableNum;
            }
            set
            {
                m_tableNum = value;
            }
        }

        private string m_address;
        /// <summary>
        /// 配送地址
        /// </summary>
        public string address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }

        /// <summary>
        /// Starts as "1". The getter also returns "1" when null has been assigned. An empty string
        /// is not replaced and comes back as "".
        /// </summary>
        private string m_businessType = "1";
        /// <summary>
        /// 门店业务类型
        /// </summary>
        public string businessType { get => m_businessType??"1"; set => m_businessType = value; }

        /// <summary>
        /// Enum-typed with no initializer, so an unset order reads as the enum's zero value.
        /// </summary>
        private TakeawayCandaoOrderType m_orderType;
        /// <summary>
        /// 订单类型
        /// </summary>
        public TakeawayCandaoOrderType orderType
        {
            get
            {
                return m_orderType;
            }
            set
            {
                m_orderType = value;
            }
        }

        /// <summary>
        /// Any int is accepted. Nothing restricts it to the two values its comment documents, and
        /// nothing ties it to sendTime.
        /// </summary>
        private int m_book;
        /// <summary>
        /// 0：非预订单，1：预订单
        /// </summary>
        public int book
        {
            get
            {
                return m_book;
            }
            set
            {
                m_book = value;
            }
        }

        /// <summary>
        /// Nullable, so an order without an expected delivery time stays null instead of holding
        /// DateTime's default value.
        /// </summary>
        private DateTime? m_sendTime;
        /// <summary>
        /// 期望送达时间
        /// </summary>
        public DateTime? sendTime
        {
            get
            {
                return m_sendTime;
            }
            set
            {
                m_sendTime = value;
            }
        }

        private string m_fromType;
        /// <summary>
        /// 来源平台
        /// </summary>
        public string fromType
        {
            get
            {
                return m_fromType;
            }
            set
            {
                m_fromType = value;
            }
        }

        /// <summary>
        /// No transition rules are enforced. Any status can be assigned at any time, and an unset
        /// order reads as the enum's zero value.
        /// </summary>
        private TakeawayCandaoOrderStatus m_orderStatus;
        /// <summary>
        /// 订单状态
        /// </summary>
        public TakeawayCandaoOrderStatus orderStatus
        {
            get
            {
                return m_orderStatus;
            }
            set
            {
                m_orderStatus = value;
            }
        }

        /// <summary>
        /// Auto-property with no backing field or documentation of its own. It reads as the enum's
        /// zero value until assigned and is independent of orderStatus.
        /// </summary>
        public TakeawayOrderRefundStatus RefundStatus { get; set; }

        /// <summary>
        /// orderTime, finishTime and orderDate are separate nullable values. The class never
        /// derives orderDate from orderTime or checks their order against each other.
        /// </summary>
        private DateTime? m_orderTime;
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime? orderTime
        {
            get
            {
                return m_orderTime;
            }
            set
            {
                m_orderTime = value;
            }
        }

        private DateTime? m_finishTime;
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime? finishTime
        {
            get
            {
                return m_finishTime;
            }
            set
            {
                m_finishTime = value;
            }
        }

        private DateTime? m_orderDate;
        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime? orderDate 
        {
            get
            {
                return m_orderDate;
            }
            set
            {
                m_orderDate = value;
            }
        }

        private string m_userNote;
        /// <summary>
        /// 用户备注
        /// </summary>
        public string userNote
        {
            get
            {
                return m_userNote;
            }
            set
            {
                m_userNote = value;
            }
        }

        /// <summary>
        /// Stored separately from isPayed and from paymentDetails. The class does not check that
        /// these three agree.
        /// </summary>
        private TakeawayCandaoPayType m_payType;
        /// <summary>
        /// 支付方式
        /// </summary>
        public TakeawayCandaoPayType payType
        {
            get
            {
                return m_payType;
            }
            set
            {
                m_payType = value;
            }
        }

        private bool m_isPayed;
        /// <summary>
        /// 是否已支付
        /// </summary>
        public bool isPayed
        {
            get
            {
                return m_isPayed;
            }
            set
            {
                m_isPayed = value;
            }
        }

        private string m_currency;
        /// <summary>
        /// 货币类型
        /// </summary>
        public string currency
        {
            get
            {
                return m_currency;
            }
            set
            {
                m_currency = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so callers can add payment entries without a null check. The
        /// setter accepts any value, including null, and replaces the list rather than copying into
        /// it.
        /// </summary>
        private List<CandaoPaymentDetail> m_paymentDetails = new List<CandaoPaymentDetail>();
        /// <summary>
        /// 支付详情
        /// </summary>
        public List<CandaoPaymentDetail> paymentDetails
        {
            get
            {
                return m_paymentDetails;
            }
            set
            {
                m_paymentDetails = value;
            }
        }

        /// <summary>
        /// Stored as a bool exactly as assigned. No conversion from the numeric flags in its
        /// comment happens in this class.
        /// </summary>
        private bool m_isInvoice;
        /// <summary>
        /// 发票标记位 0需要 1不需要
        /// </summary>
        public bool isInvoice
        {
            get
            {
                return m_isInvoice;
            }
            set
            {
                m_isInvoice = value;
            }
        }

        /// <summary>
        /// Enum with no initializer, so it reads as its zero value even when isInvoice is false.
        /// </summary>
        private TakeawayCandaoInvoiceType m_invoiceType;
        /// <summary>
        /// 发票类型 0普通 1增值税
        /// </summary>
        public TakeawayCandaoInvoiceType invoiceType
        {
            get
            {
                return m_invoiceType;
            }
            set
            {
                m_invoiceType = value;
            }
        }

        private string m_invoice;
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoice
        {
            get
            {
                return m_invoice;
            }
            set
            {
                m_invoice = value;
            }
        }

        private string m_taxNo;
        /// <summary>
        /// 发票税号
        /// </summary>
        public string taxNo
        {
            get
            {
                return m_taxNo;
            }
            set
            {
                m_taxNo = value;
            }
        }

        /// <summary>
        /// Plain int with no range check. Zero is the value for an order that never sets it.
        /// </summary>
        private int m_peopleNum;
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int peopleNum
        {
            get
            {
                return m_peopleNum;
            }
            set
            {
                m_peopleNum = value;
            }
        }

        /// <summary>
        /// Single-precision float with no unit conversion applied here.
        /// </summary>
        private float m_weight;
        /// <summary>
        /// 订单总重量
        /// </summary>
        public float weight
        {
            get
            {
                return m_weight;
            }
            set
            {
                m_weight = value;
            }
        }

        /// <summary>
        /// Stored separately from distributeTypeCode and the delivery-platform fields further down.
        /// Nothing keeps them consistent.
        /// </summary>
        private bool m_isThirdDistribute;
        /// <summary>
        /// 第三方配送
        /// </summary>
        public bool isThirdDistribute
        {
            get
            {
                return m_isThirdDistribute;
            }
            set
            {
                m_isThirdDistribute = value;
            }
        }

        private string m_distributeTypeCode;
        /// <summary>
        /// 配送方式
        /// </summary>
        public string distributeTypeCode
        {
            get
            {
                return m_distributeTypeCode;
            }
            set
            {
                m_distributeTypeCode = value;
            }
        }


        /// <summary>
        /// Every amount in this group is a single-precision float stored as given. The class never
        /// adds up productPrice, fees and discounts to produce price or merchantPrice, so any
        /// consistency between them comes from whoever fills the object.
        /// </summary>
        private float m_price;
        /// <summary>
        /// 订单总金额
        /// </summary>
        public float price
        {
            get
            {
                return m_price;
            }
            set
            {
                m_price = value;
            }
        }

        private float m_originPrice;
        /// <summary>
        /// 菜单原价
        /// </summary>
        public float originPrice
        {
            get
            {
                return m_originPrice;
            }
            set
            {
                m_originPrice = value;
            }
        }

        private float m_productPrice;
        /// <summary>
        /// 菜品总价
        /// </summary>
        public float productPrice
        {
            get
            {
                return m_productPrice;
            }
            set
            {
                m_productPrice = value;
            }
        }

        private float m_realTimeProductPrice;
        /// <summary>
        /// 商品实时价格
        /// </summary>
        public float realTimeProductPrice
        {
            get
            {
                return m_realTimeProductPrice;
            }
            set
            {
                m_realTimeProductPrice = value;
            }
        }

        private float m_deliveryFee;
        /// <summary>
        /// 配送费
        /// </summary>
        public float deliveryFee
        {
            get
            {
                return m_deliveryFee;
            }
            set
            {
                m_deliveryFee = value;
            }
        }

        private float m_mealFee;
        /// <summary>
        /// 餐盒费
        /// </summary>
        public float mealFee
        {
            get
            {
                return m_mealFee;
            }
            set
            {
                m_mealFee = value;
            }
        }

        /// <summary>
        /// A single total kept apart from the discounts list. Summing the list is not checked
        /// against this value.
        /// </summary>
        private float m_discountPrice;
        /// <summary>
        /// 活动(团购、满减等)优惠金额
        /// </summary>
        public float discountPrice
        {
            get
            {
                return m_discountPrice;
            }
            set
            {
                m_discountPrice = value;
            }
        }

        /// <summary>
        /// The merchant, platform and agent shares are separate fields. Nothing here requires them
        /// to add up to discountPrice.
        /// </summary>
        private float m_merchantBearPrice;
        /// <summary>
        /// 商户承担费用
        /// </summary>
        public float merchantBearPrice
        {
            get
            {
                return m_merchantBearPrice;
            }
            set
            {
                m_merchantBearPrice = value;
            }
        }

        private float m_thirdPlatformBearPrice;
        /// <summary>
        /// 第三方平台承担费用
        /// </summary>
        public float thirdPlatformBearPrice
        {
            get
            {
                return m_thirdPlatformBearPrice;
            }
            set
            {
                m_thirdPlatformBearPrice = value;
            }
        }

        private float m_agentBearPrice;
        /// <summary>
        /// 代理商承担费用
        /// </summary>
        public float agentBearPrice
        {
            get
            {
                return m_agentBearPrice;
            }
            set
            {
                m_agentBearPrice = value;
            }
        }

        /// <summary>
        /// Stored as given, and not subtracted from price to give merchantPrice.
        /// </summary>
        private float m_commission;
        /// <summary>
        /// 订单佣金
        /// </summary>
        public float commission
        {
            get
            {
                return m_commission;
            }
            set
            {
                m_commission = value;
            }
        }

        private float m_allowanceServiceFee;
        /// <summary>
        /// 订单在线支付服务费
        /// </summary>
        public float allowanceServiceFee
        {
            get
            {
                return m_allowanceServiceFee;
            }
            set
            {
                m_allowanceServiceFee = value;
            }
        }

        /// <summary>
        /// The base, distance and time-interval delivery charges are independent floats. None of
        /// them is combined into deliveryFee here.
        /// </summary>
        private float m_baseLogisticsServiceFee;
        /// <summary>
        /// 基础配送服务费
        /// </summary>
        public float baseLogisticsServiceFee
        {
            get
            {
                return m_baseLogisticsServiceFee;
            }
            set
            {
                m_baseLogisticsServiceFee = value;
            }
        }

        private float m_distanceIncreaseFee;
        /// <summary>
        /// 距离加价
        /// </summary>
        public float distanceIncreaseFee
        {
            get
            {
                return m_distanceIncreaseFee;
            }
            set
            {
                m_distanceIncreaseFee = value;
            }
        }

        private float m_timeIntervalMarkUpFee;
        /// <summary>
        /// 时段加价
        /// </summary>
        public float timeIntervalMarkUpFee
        {
            get
            {
                return m_timeIntervalMarkUpFee;
            }
            set
            {
                m_timeIntervalMarkUpFee = value;
            }
        }

        /// <summary>
        /// An assigned value, not computed from the other amounts.
        /// </summary>
        private float m_merchantPrice;
        /// <summary>
        /// 商户实收
        /// </summary>
        public float merchantPrice
        {
            get
            {
                return m_merchantPrice;
            }
            set
            {
                m_merchantPrice = value;
            }
        }

        private string m_userChannel;
        /// <summary>
        /// 手机系统
        /// </summary>
        public string userChannel
        {
            get
            {
                return m_userChannel;
            }
            set
            {
                m_userChannel = value;
            }
        }

        private string m_thirdUserId;
        /// <summary>
        /// 外卖平台用户ID
        /// </summary>
        public string thirdUserId
        {
            get
            {
                return m_thirdUserId;
            }
            set
            {
                m_thirdUserId = value;
            }
        }

        /// <summary>
        /// The internal user id is an int, while thirdUserId is a string. The two are not linked by
        /// this class.
        /// </summary>
        private int m_userId;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int userId
        {
            get
            {
                return m_userId;
            }
            set
            {
                m_userId = value;
            }
        }

        private string m_registerPhone;
        /// <summary>
        /// 用户下单账号
        /// </summary>
        public string registerPhone
        {
            get
            {
                return m_registerPhone;
            }
            set
            {
                m_registerPhone = value;
            }
        }

        /// <summary>
        /// Both first-order flags are bools kept as assigned. Either, both or neither may be true.
        /// </summary>
        private bool m_isStoreFirstOrder;
        /// <summary>
        /// 是否门店首单 1-是
        /// </summary>
        public bool isStoreFirstOrder
        {
            get
            {
                return m_isStoreFirstOrder;
            }
            set
            {
                m_isStoreFirstOrder = value;
            }
        }

        private bool m_isBrandFirstOrder;
        /// <summary>
        /// 是否品牌首单  1-是
        /// </summary>
        public bool isBrandFirstOrder
        {
            get
            {
                return m_isBrandFirstOrder;
            }
            set
            {
                m_isBrandFirstOrder = value;
            }
        }

        /// <summary>
        /// Starts as an empty instance, so callers can set its members right away. The setter
        /// accepts null.
        /// </summary>
        private CandaoOrderUserExtInfo m_userExtInfo = new CandaoOrderUserExtInfo();
        /// <summary>
        /// 用户扩展信息
        /// </summary>
        public CandaoOrderUserExtInfo userExtInfo
        {
            get
            {
                return m_userExtInfo;
            }
            set
            {
                m_userExtInfo = value;
            }
        }

        /// <summary>
        /// Starts empty, so an order with no discount entries yields an empty list rather than null
        /// unless a caller assigns null.
        /// </summary>
        private List<CandaoOrderDiscount> m_discounts = new List<CandaoOrderDiscount>();
        /// <summary>
        /// 优惠金额
        /// </summary>
        public List<CandaoOrderDiscount> discounts
        {
            get
            {
                return m_discounts;
            }
            set
            {
                m_discounts = value;
            }
        }

        /// <summary>
        /// Starts empty, and the setter replaces the whole list reference. Callers that keep the
        /// old reference will not see products assigned later.
        /// </summary>
        private List<CandaoOrderProduct> m_products = new List<CandaoOrderProduct>();
        /// <summary>
        /// 菜品详情
        /// </summary>
        public List<CandaoOrderProduct> products
        {
            get
            {
                return m_products;
            }
            set
            {
                m_products = value;
            }
        }

        /// <summary>
        /// deliverySysType and deliverySysName are free-form strings with no mapping between them.
        /// </summary>
        private string m_deliverySysType;
        /// <summary>
        /// 配送平台大类型
        /// </summary>
        public string deliverySysType
        {
            get
            {
                return m_deliverySysType;
            }
            set
            {
                m_deliverySysType = value;
            }
        }

        private string m_deliverySysName;
        /// <summary>
        /// 配送平台名称
        /// </summary>
        public string deliverySysName
        {
            get
            {
                return m_deliverySysName;
            }
            set
            {
                m_deliverySysName = value;
            }
        }

        /// <summary>
        /// Enum with no initializer, so an order with no delivery activity reads as the zero value.
        /// </summary>
        private TakeawayCandaoDriverStatus m_driverStatus;
        /// <summary>
        /// 配送员状态
        /// </summary>
        public TakeawayCandaoDriverStatus driverStatus
        {
            get
            {
                return m_driverStatus;
            }
            set
            {
                m_driverStatus = value;
            }
        }

        private string m_deliveryOrderNo;
        /// <summary>
        /// 配送订单号
        /// </summary>
        public string deliveryOrderNo
        {
            get
            {
                return m_deliveryOrderNo;
            }
            set
            {
                m_deliveryOrderNo = value;
            }
        }
        /// <summary>
        /// Starts empty so drivers can be appended directly. Nothing here links entries to
        /// deliveryOrderNo or driverStatus.
        /// </summary>
        private List<CandaoOrderDriver> m_orderDrivers= new List<CandaoOrderDriver>();
        /// <summary>
        /// 配送人员信息
        /// </summary>
        public List<CandaoOrderDriver> orderDrivers
        {
            get
            {
                return m_orderDrivers;
            }
            set
            {
                m_orderDrivers = value;
            }
        }

        /// <summary>
        /// Held as a string, unlike the float merchantPrice. No parsing or formatting happens, so
        /// the two values can differ in both type and content.
        /// </summary>
        private string m_virtualMerchantPrice;
        /// <summary>
        /// 订单商户收入(虚拟)
        /// </summary>
        public string virtualMerchantPrice
        {
            get
            {
                return m_virtualMerchantPrice;
            }
            set
            {
                m_virtualMerchantPrice = value;
            }
        }

        /// <summary>
        /// String counterpart of the float commission, stored without conversion.
        /// </summary>
        private string m_virtualCommission;
        /// <summary>
        /// 订单佣金(虚拟)
        /// </summary>
        public string virtualCommission
        {
            get
            {
                return m_virtualCommission;
            }
            set
            {
                m_virtualCommission = value;
            }
        }
        
        #endregion
    }

    /// <summary>
    /// The result of a query for abnormal orders: a total, a status code, a message and the
    /// records.
    /// </summary>
    public class WSXwmAbnormalOrderRst
    {
        /// <summary>
        /// total is a separate count, so it can differ from the number of entries in rows, for
        /// example when rows holds one page of the results.
        /// </summary>
        public long total { get; set; }
        public long code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// No initializer, so rows is null until assigned. Callers should check it before
        /// iterating.
        /// </summary>
        public List<WSXwmAbnormalOrder> rows { get; set; }
    }

    /// <summary>
    /// One row of an abnormal-order query. It has seven auto-properties, all set directly with no
    /// defaults or validation.
    /// </summary>
    public class WSXwmAbnormalOrder
    {
        public long id { get; set; }
        public string wmshopid { get; set; }   
        public string sheetno { get; set; }   
        public string platform { get; set; }   
        public string content { get; set; }    
        public string remark { get; set; }   
        /// <summary>
        /// Kept as a string, so the class applies no date parsing or format.
        /// </summary>
        public string operdate { get; set; }   
    }
}

/*
 * Describes a takeaway store's configuration. TakeawayStoreInfo holds identity, address, contact
 * details, fees, business hours, order types, payment and invoice settings, and a list of
 * TakeawayDeliveryRange entries, each with its own delivery times, fees and shape.
 * TakeawayAvailableTime and TakeawayAvailableDate hold begin/end pairs of times and dates.
 * TakeawayOrderProperty and TakeawayOrderSku describe the chosen properties and specifications of
 * an ordered item. Every constructor is empty, so lists and objects are null until assigned, and
 * no member checks or converts what it stores.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway
{
    /// <summary>
    /// A begin/end time pair held as strings; nothing compares or validates them, so an end that
    /// falls before the begin is stored as given.
    /// </summary>
    public class TakeawayAvailableTime{
        public TakeawayAvailableTime()
        {
            
        }

        private string m_beginTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginTime
        {
            // Null until set, like endTime; read both before assuming a period exists.
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }



        private string m_endTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }


    }

    /// <summary>
    /// The same shape as TakeawayAvailableTime but for dates; both values stay null until set.
    /// </summary>
    public class TakeawayAvailableDate
    {
        public TakeawayAvailableDate()
        {
            
        }

        private string m_beginDate;

        /// <summary>
        /// 开始日期
        /// </summary>
        public string beginDate
        {
            // Dates are strings, so any range check must parse beginDate and endDate first.
            get { return m_beginDate;}
            set { m_beginDate = value; }
        }

        private string m_endDate;

        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }
    }


    /// <summary>
    /// One delivery area of a store, combining its geometry, service hours, priority, carrier and
    /// fees in independent members.
    /// </summary>
    public class TakeawayDeliveryRange
    {
        public TakeawayDeliveryRange()
        {
            
        }
        /// <summary>
        /// 配送范围ID
        /// </summary>
        private int m_rangeId;
        /// <summary>
        /// 配送范围ID
        /// </summary>
        public int rangeId
        {
            // An int id, zero until assigned, so an unset range cannot be told apart from one
            // whose id really is zero.
            get { return m_rangeId; }
            set { m_rangeId = value; }
        }
        /// <summary>
        /// 配送范围坐标点组
        /// </summary>
        private List<object> m_coordinate;
        /// <summary>
        /// 配送范围坐标点组
        /// </summary>
        public List<object> coordinate
        {
            // Points are typed as object, so each element is whatever the deserializer produced
            // and must be cast or inspected before use; this class imposes no structure.
            get { return m_coordinate; }
            set { m_coordinate = value; }
        }
        /// <summary>
        /// 配送范围名称
        /// </summary>
        private string m_rangeName;
        /// <summary>
        /// 配送范围名称
        /// </summary>
        public string rangeName
        {
            // Free text; nothing requires it to be unique across a store's ranges.
            get { return m_rangeName; }
            set { m_rangeName = value; }
        }

        /// <summary>
        /// 配送范围类型
        /// 1:坐标配送范围
        /// 2:圆形配送范围
        /// </summary>
        private int m_rangeType;
        /// <summary>
        /// 配送范围类型
        /// 1:坐标配送范围
        /// 2:圆形配送范围
        /// </summary>
        public int rangeType
        {
            // rangeType, coordinate and radius are stored independently; this class neither clears
            // nor checks the member that does not match the type.
            get { return m_rangeType; }
            set { m_rangeType = value; }
        }
        /// <summary>
        /// 配送范围半径
        /// </summary>
        private int m_radius;
        /// <summary>
        /// 配送范围半径
        /// </summary>
        public int radius
        {
            // An int, so only whole units can be held; its unit is not recorded here.
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 配送时间
        /// </summary>
        private List<TakeawayBusinessTime> m_deliveryTimes;
        /// <summary>
        /// 配送时间
        /// </summary>
        public List<TakeawayBusinessTime> deliveryTimes
        {
            // Reuses TakeawayBusinessTime, so delivery hours have the same string begin/end shape
            // as store business hours, and the list is null until assigned.
            get { return m_deliveryTimes; }
            set { m_deliveryTimes = value; }
        }
        /// <summary>
        /// 优先级（排序）
        /// </summary>
        private int m_weight;
        /// <summary>
        /// 优先级（排序）
        /// </summary>
        public int weight
        {
            // Only stored here; nothing in this class sorts ranges by it.
            get { return m_weight; }
            set { m_weight = value; }
        }
        /// <summary>
        /// 配送方
        /// 1:商家配送
        /// 2:平台配送
        /// </summary>
        private int m_deliveryType;
        /// <summary>
        /// 配送方
        /// 1:商家配送
        /// 2:平台配送
        /// </summary>
        public int deliveryType
        {
            // An int code; the meanings listed in the summary are not enforced, so other values
            // are stored unchanged.
            get { return m_deliveryType; }
            set { m_deliveryType = value; }
        }
        /// <summary>
        /// 配送方
        /// 1:按配送范围距离收费，其他范围收到达区域费
        /// 2:与配送范围无关，任意距离收到达区域费
        /// </summary>
        private int m_reachPart;
        /// <summary>
        /// 配送方
        /// 1:按配送范围距离收费，其他范围收到达区域费
        /// 2:与配送范围无关，任意距离收到达区域费
        /// </summary>
        public int reachPart
        {
            // The class computes no fee; reachPart and reachFee are only held for whatever code
            // prices delivery.
            get { return m_reachPart; }
            set { m_reachPart = value; }
        }
        /// <summary>
        /// 达区域费（超出配送范围距离的区域费用）
        /// </summary>
        private float m_reachFee;
        /// <summary>
        /// 达区域费（超出配送范围距离的区域费用）
        /// </summary>
        public float reachFee
        {
            // The fees in a range are floats and therefore approximate; round them before adding
            // them to an order total.
            get { return m_reachFee; }
            set { m_reachFee = value; }
        }
        /// <summary>
        /// 配送费
        /// </summary>
        private float m_deliveryFee;
        /// <summary>
        /// 配送费
        /// </summary>
        public float deliveryFee
        {
            get { return m_deliveryFee; }
            set { m_deliveryFee = value; }
        }
    }

    /// <summary>
    /// One chosen property of an ordered item, pairing a property with its sub-property by id and
    /// name; TakeawayOrderSaleItem keeps a list of these as JSON text.
    /// </summary>
    public class TakeawayOrderProperty
    {
        public TakeawayOrderProperty()
        {

        }

        private string m_title;

        /// <summary>
        /// 属性名
        /// </summary>
        public string title
        {
            get { return m_title; }
            set { m_title = value; }
        }



        private string m_propertyId;

        /// <summary>
        /// 属性id
        /// </summary>
        public string propertyId
        {
            // Ids are strings, so compare them as text; propertyId and subPropertyId are not
            // linked by any check here.
            get { return m_propertyId; }
            set { m_propertyId = value; }
        }


        private string m_subPropertyId;

        /// <summary>
        /// 子属性id
        /// </summary>
        public string subPropertyId
        {
            get { return m_subPropertyId; }
            set { m_subPropertyId = value; }
        }


        private string m_name;

        /// <summary>
        /// 子属性名
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_extTag;

        /// <summary>
        /// 三方单品ext_tag信息 sku与property共用一个入参extTag
        /// </summary>
        public string extTag
        {
            get { return m_extTag; }
            set { m_extTag = value; }
        }
    }


    /// <summary>
    /// One chosen specification of an ordered item, with its own barcode and float price;
    /// TakeawayOrderSaleItem stores a list of these through its skus JSON string.
    /// </summary>
    public class TakeawayOrderSku
    {
        public TakeawayOrderSku()
        {

        }

        private string m_title;

        /// <summary>
        /// 规格名
        /// </summary>
        public string title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        private string m_skuId;

        /// <summary>
        /// 规格id
        /// </summary>
        public string skuId
        {
            // skuId and subSkuId are independent strings, and nothing requires a sub id to belong
            // to the given sku.
            get { return m_skuId; }
            set { m_skuId = value; }
        }

        private string m_subSkuId;

        /// <summary>
        /// 子规格id
        /// </summary>
        public string subSkuId
        {
            get { return m_subSkuId; }
            set { m_subSkuId = value; }
        }


        private string m_upc;

        /// <summary>
        /// 规格条码
        /// </summary>
        public string upc
        {
            // Kept as a string, so barcodes with leading zeros keep them.
            get { return m_upc; }
            set { m_upc = value; }
        }

        private float m_price;

        /// <summary>
        /// 规格价格
        /// </summary>
        public float price
        {
            // A float price, so amounts are approximate in binary; round before summing across
            // several skus.
            get { return m_price; }
            set { m_price = value; }
        }


        private string m_name;

        /// <summary>
        /// 子规格名
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        private string m_extTag;

        /// <summary>
        /// 三方规格ext_tag信息
        /// </summary>
        public string extTag
        {
            get { return m_extTag; }
            set { m_extTag = value; }
        }
    }
    /// <summary>
    /// A flat store profile in which every member is independent, so no setter updates any other
    /// member.
    /// </summary>
    public class TakeawayStoreInfo
    {
        public TakeawayStoreInfo()
        {

        }

        private string m_groupId;
        /// <summary>
        /// 品牌集团唯一标识
        /// </summary>
        public string groupId
        {
            get { return m_groupId; }
            set { m_groupId = value; }
        }

        private int m_brandId;

        /// <summary>
        /// 餐厅品牌唯一标识
        /// </summary>
        public int brandId
        {
            // brandId is an int while groupId, storeId and subStoreId are strings, so these
            // identifiers cannot be compared with each other without converting.
            get { return m_brandId; }
            set { m_brandId = value; }
        }


        private string m_brandName;

        /// <summary>
        /// 餐厅品牌名
        /// </summary>
        public string brandName
        {
            get { return m_brandName; }
            set { m_brandName = value; }
        }


        private string m_storeId;

        /// <summary>
        /// 餐厅门店标识
        /// </summary>
        public string storeId
        {
            get { return m_storeId; }
            set { m_storeId = value; }
        }
        private string m_subStoreId;

        /// <summary>
        /// 二级门店标识
        /// </summary>
        public string subStoreId
        {
            // Null until set; nothing here requires it to differ from storeId.
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }


        private string m_storeName;

        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName
        {
            get { return m_storeName; }
            set { m_storeName = value; }
        }


        private string m_provinceId;

        /// <summary>
        /// 省id
        /// </summary>
        public string provinceId
        {
            // Region ids and names are separate strings that nothing keeps in step, so changing an
            // id does not change its name.
            get { return m_provinceId; }
            set { m_provinceId = value; }
        }


        private string m_provinceName;

        /// <summary>
        /// 省名
        /// </summary>
        public string provinceName
        {
            get { return m_provinceName; }
            set { m_provinceName = value; }
        }


        private string m_cityId;

        /// <summary>
        /// 市id
        /// </summary>
        public string cityId
        {
            get { return m_cityId; }
            set { m_cityId = value; }
        }


        private string m_cityName;

        /// <summary>
        /// 市名
        /// </summary>
        public string cityName
        {
            get { return m_cityName; }
            set { m_cityName = value; }
        }


        private string m_districtId;

        /// <summary>
        /// 区/县id
        /// </summary>
        public string districtId
        {
            get { return m_districtId; }
            set { m_districtId = value; }
        }


        private string m_districtName;

        /// <summary>
        /// 区/县名
        /// </summary>
        public string districtName
        {
            get { return m_districtName; }
            set { m_districtName = value; }
        }


        private string m_townName;

        /// <summary>
        /// 镇名
        /// </summary>
        public string townName
        {
            get { return m_townName; }
            set { m_townName = value; }
        }


        private string m_tradeArea;

        /// <summary>
        /// 商圈名
        /// </summary>
        public string tradeArea
        {
            get { return m_tradeArea; }
            set { m_tradeArea = value; }
        }


        private string m_saleArea;

        /// <summary>
        /// 卖场
        /// </summary>
        public string saleArea
        {
            get { return m_saleArea; }
            set { m_saleArea = value; }
        }


        private string m_storeAddress;

        /// <summary>
        /// 详细地址
        /// </summary>
        public string storeAddress
        {
            // The full address is free text held apart from the region fields, and it is not built
            // from them.
            get { return m_storeAddress; }
            set { m_storeAddress = value; }
        }


        private string m_latitude;

        /// <summary>
        /// 纬度(高德地图)
        /// </summary>
        public string latitude
        {
            // Coordinates are kept as strings, so they must be parsed before any distance
            // calculation, and nothing checks that they are numeric.
            get { return m_latitude; }
            set { m_latitude = value; }
        }


        private string m_longitude;

        /// <summary>
        /// 经度(高德地图)
        /// </summary>
        public string longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }


        private string m_announcement;

        /// <summary>
        /// 餐厅公告
        /// </summary>
        public string announcement
        {
            get { return m_announcement; }
            set { m_announcement = value; }
        }


        private string m_logo;

        /// <summary>
        /// 餐厅logo
        /// </summary>
        public string logo
        {
            // A plain string; this class neither loads nor checks what it refers to.
            get { return m_logo; }
            set { m_logo = value; }
        }


        private List<string> m_phoneList;

        /// <summary>
        /// 饭店联系方式（座机）
        /// </summary>
        public List<string> phoneList
        {
            // Null until assigned, not empty; the customerPhone below is a single string by
            // contrast.
            get { return m_phoneList; }
            set { m_phoneList = value; }
        }


        private string m_customerPhone;

        /// <summary>
        /// 客户投诉电话（手机）
        /// </summary>
        public string customerPhone
        {
            get { return m_customerPhone; }
            set { m_customerPhone = value; }
        }


        private string m_contactEmail;

        /// <summary>
        /// 客户投诉邮箱
        /// </summary>
        public string contactEmail
        {
            get { return m_contactEmail; }
            set { m_contactEmail = value; }
        }
        private string m_deliveryFee;

        /// <summary>
        /// 配送费
        /// </summary>
        public string deliveryFee
        {
            // A string fee here, unlike the float deliveryFee on each TakeawayDeliveryRange, so
            // parse it before any arithmetic.
            get { return m_deliveryFee; }
            set { m_deliveryFee = value; }
        }

        private List<TakeawayBusinessTime> m_businessTimes;

        /// <summary>
        /// 营业时间
        /// </summary>
        public List<TakeawayBusinessTime> businessTimes
        {
            // Each entry is one TakeawayBusinessTime begin/end pair, so a store with split hours
            // has several entries.
            get { return m_businessTimes; }
            set { m_businessTimes = value; }
        }




        /// <summary>
        /// 返回订单类型
        /// 1：非预约订单
        /// 2：预约餐厅自取订单
        /// 
        /// 3：非预约订单
        /// 4：预约送达订单
        /// 
        /// </summary>
        private List<object> m_orderType;
        /// <summary>
        /// 返回订单类型
        /// 1：非预约订单
        /// 2：预约餐厅自取订单
        /// </summary>
        public List<object> orderType
        {
            // Elements are untyped objects, so the order-type codes arrive in whatever form the
            // deserializer gives and must be inspected before comparing them with numbers.
            get { return m_orderType; }
            set { m_orderType = value; }
        }
        private string m_avgProductTime;

        /// <summary>
        /// 平均出餐时间
        /// </summary>
        public string avgProductTime
        {
            // Both avgProductTime and waitTime are strings, and no unit is recorded for either
            // here.
            get { return m_avgProductTime; }
            set { m_avgProductTime = value; }
        }


        private string m_waitTime;

        /// <summary>
        /// 等待时间
        /// </summary>
        public string waitTime
        {
            get { return m_waitTime; }
            set { m_waitTime = value; }
        }


        private object m_appointment;

        /// <summary>
        /// 预约设置
        /// </summary>
        public object appointment
        {
            // appointment and takeSelf are untyped objects, so their contents have no fixed shape
            // in this class and must be cast or inspected.
            get { return m_appointment; }
            set { m_appointment = value; }
        }


        private object m_takeSelf;

        /// <summary>
        /// 自取设置
        /// </summary>
        public object takeSelf
        {
            get { return m_takeSelf; }
            set { m_takeSelf = value; }
        }


        private List<TakeawayCandaoPayType> m_payType;

        /// <summary>
        /// 商家支持支付方式
        /// name out_pay_type
        /// </summary>
        public List<TakeawayCandaoPayType> payType
        {
            // Null until assigned, like every list in this class.
            get { return m_payType; }
            set { m_payType = value; }
        }



        private List<string> m_onLinePayType;

        /// <summary>
        /// 商家在线支付方式列表
        /// </summary>
        public List<string> onLinePayType
        {
            // Payment methods are plain strings with no set of allowed values here.
            get { return m_onLinePayType; }
            set { m_onLinePayType = value; }
        }


        private bool m_isInvoice;

        /// <summary>
        /// 发票状态(0：停用，1：启用)
        /// </summary>
        public bool isInvoice
        {
            // A bool, so an unset value reads as false, which is indistinguishable from an
            // explicit off.
            get { return m_isInvoice; }
            set { m_isInvoice = value; }
        }

        private List<TakeawayCandaoInvoiceType> m_invoiceType;

        /// <summary>
        /// 发票类型说明
        /// </summary>
        public List<TakeawayCandaoInvoiceType> invoiceType
        {
            // Null until assigned, even when isInvoice is true; nothing links the two.
            get { return m_invoiceType; }
            set { m_invoiceType = value; }
        }


        private bool m_eleDelivery;

        /// <summary>
        /// 饿了么专送配置，true为有专送
        /// </summary>
        public bool eleDelivery
        {
            // Defaults to false when unset, the same as an explicit no.
            get { return m_eleDelivery; }
            set { m_eleDelivery = value; }
        }


        private bool m_autoChangeDeliver;

        /// <summary>
        /// 超出配送范围是否自动切换配送方，true：自动转换，false：手动转换
        /// </summary>
        public bool autoChangeDeliver
        {
            // Also false when unset, which gives manual switching by the summary's meaning.
            get { return m_autoChangeDeliver; }
            set { m_autoChangeDeliver = value; }
        }


        private int m_busy;

        /// <summary>
        /// 门店繁忙程度 1=繁忙，2=不繁忙
        /// </summary>
        public int busy
        {
            // An int that defaults to zero, which is neither of the two values the summary lists,
            // so an unset store reads as neither busy nor not busy.
            get { return m_busy; }
            set { m_busy = value; }
        }


        private List<TakeawayDeliveryRange> m_deliveryRanges;

        /// <summary>
        /// 配送范围
        /// </summary>
        public List<TakeawayDeliveryRange> deliveryRanges
        {
            // Null until assigned; each range carries its own fees and times, so a store can price
            // its areas differently.
            get { return m_deliveryRanges; }
            set { m_deliveryRanges = value; }
        }

    }
}

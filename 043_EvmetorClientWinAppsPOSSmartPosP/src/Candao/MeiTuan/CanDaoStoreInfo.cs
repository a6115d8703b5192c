using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// The store profile exchanged with the aggregation platform. Most fields are optional, so
    /// reference-type members may be null, and value-type members read 0 or false when the platform
    /// omits them.
    /// </summary>
    public class CanDaoStoreInfo
    {
        #region 属性

        private string m_groupId; // String 否 集团ID
        /// <summary>
        /// brandId is a number, while subBrandId and the store identifiers are strings, so the two
        /// kinds of key cannot be compared directly.
        /// </summary>
        private int m_brandId; // Number 是 品牌ID
        private string m_brandName; // String 是 品牌名称
        private string m_storeId; // String 是 店铺ID
        /// <summary>
        /// The sub-store identifier; unread orders and refunds carry it too, and it can be used to
        /// match them to this store.
        /// </summary>
        private string m_subStoreId; // String 否 子门店ID 其实就是 SubstoreId
        private string m_storeName; // String 否 子门店名称
        private string m_provinceId; // String 否 省ID
        private string m_provinceName; // String 否 省名称
        private string m_cityId; // String 否 市ID
        private string m_cityName; // String 否 市名称
        private string m_districtId; // String 否 区/县ID
        private string m_districtName; // String 否 区/县名称
        private string m_townName; // String 否
        private string m_tradeArea; // String 否 商圈
        private string m_saleArea; // String 否 销售区域
        private string m_storeAddress; // String 否 店铺地址
        /// <summary>
        /// Latitude and longitude are strings. Parse them with the invariant culture so the decimal
        /// point is read the same on every till locale.
        /// </summary>
        private string m_latitude; // String 否 门店地址--纬度
        private string m_longitude; // String 否 门店地址--经度
        private string m_announcement; // String 否 门店公告
        private string m_logo; // String 否 门店logo
        /// <summary>
        /// Lists such as phone numbers may be null as well as empty. Check for both before reading
        /// the first entry.
        /// </summary>
        private List<string> m_phoneList; // List<String> 否 门店联系电话
        private string m_customerPhone; // String 否 客服热线
        private string m_contactEmail; // String 否 联系人邮箱
        /// <summary>
        /// The fee rule is one encoded string of distance-fee pairs separated by commas, with the
        /// text null marking unused slots. Callers must split and parse it; it is not structured
        /// data.
        /// </summary>
        private string m_deliveryFee; // String 否 配送费规则
        private List<CandaoBusinessTime> m_businessTimes; // Array(CandaoBusinessTime) 否 营业时间
        /// <summary>
        /// Order type codes: 1 is immediate, 2 is scheduled, 3 is self pickup. A store can list
        /// several, so test membership rather than equality with a single code.
        /// </summary>
        private List<int> m_orderType; // List<Number> 否 接单方式 1:即时 2:预约 3:自取
        /// <summary>
        /// Preparation time and waiting time are strings with no unit fixed here. Parse them before
        /// any arithmetic.
        /// </summary>
        private string m_avgProductTime; // String 否 制作时长
        private string m_waitTime; // String 否 等待时间
        /// <summary>
        /// Scheduling and pickup limits. Per the property notes, an empty pickup limit falls back
        /// to the scheduling window.
        /// </summary>
        private TimeLimit m_appointment; // TimeLimit 否 预约时限
        private TimeLimit m_takeSelf; // TimeLimit 否 自取时限
        /// <summary>
        /// Payment and invoice options are lists of enum values. A null list and an empty list both
        /// mean nothing is offered.
        /// </summary>
        private List<TakeawayCandaoPayType> m_payType; // List<灿道支付方式> 否 支付方式
        private List<string> m_onLinePayType; // List<String> 否 线上支付渠道
        /// <summary>
        /// These flags default to false, so a missing value reads as not supported.
        /// </summary>
        private bool m_isInvoice; // Boolean 否 是否支持发票
        private List<TakeawayCandaoInvoiceType> m_invoiceType; // List<TakeawayCandaoInvoiceType> 否 发票类型
        private bool m_eleDelivery; // Boolean 否 是否开通饿了么配送
        private bool m_autoChangeDeliver; // Boolean 否 是否支持运力切换
        /// <summary>
        /// 0 is normal trading and 1 is busy. No other values are defined here.
        /// </summary>
        private int m_busy; // Number 否 门店忙碌状态 0:正常营业 1:餐厅人满为患
        private List<CandaoDeliveryRange> m_deliveryRanges; // List<CandaoDeliveryRange> 否 门店配送范围
        /// <summary>
        /// The settlement code is the one required string in this block, so it is expected to be
        /// present on every profile.
        /// </summary>
        private string m_payCode; // String 是 商家结算平台编码
        private string m_companyId; // String 否 公司编号
        private string m_companyName; // String 否 公司名称
        private string m_companyArea; // String 否 公司地址
        private string m_storeManager; // String 否 门店店长姓名
        private string m_storeManagerPhone; // String 否 门店店长电话
        /// <summary>
        /// Staff count and floor area read 0 when absent, so 0 does not prove the store has no
        /// staff or no floor area.
        /// </summary>
        private int m_staffCount; // Int 否 门店持证人数
        private float m_storeArea; // Float 否 店面面积
        /// <summary>
        /// Store status codes: 0 open, 1 suspended, 2 not maintained, 3 closed. Check the value
        /// explicitly instead of treating non-zero as closed.
        /// </summary>
        private int m_storeStatus; // Int 否 门店状态 0：开业 1：歇业 2：不用维护 3：关店
        /// <summary>
        /// A packed string of begin and end times in hh:mm:ss, with the text null marking empty
        /// slots. Split it before use.
        /// </summary>
        private string m_beginDate; // String 否 自助取餐内容，格式:CandaoBusinessTime.beginDate-hh:mm:ss,null,null,null CandaoBusinessTime.endDate-hh:mm:ss,null,null,null (美团专用)
        private string m_endDate; // String 否 灿道美团专用
        /// <summary>
        /// The elements are untyped objects, so their runtime type depends on the deserializer.
        /// Test each element's type before casting.
        /// </summary>
        private List<object> m_category; // List<String-object> 否 门店菜品类目(美团专用)
        private List<object> m_channelBusinessTime; // List<String-object> 否 渠道营业时间(美团专用)
        /// <summary>
        /// The sub-brand identifier used when updating the restaurant's open or closed state.
        /// </summary>
        private string m_subBrandId;    //子品牌id,餐厅状态更新时使用
        /// <summary>
        /// A second set of opening hours with its own element type, separate from businessTimes;
        /// each list is read on its own and either may be null.
        /// </summary>
        private List<CandaoBusinessTimePro> m_businessTimesPro; // Array(CandaoBusinessTimePro) 否 营业时间

        #endregion

        /// <summary>
        /// The parameterless constructor lets a deserializer create the object and then fill it
        /// through the setters.
        /// </summary>
        public CanDaoStoreInfo()
        {
        }

        /// <summary>
        /// 集团ID
        /// </summary>
        public string groupId
        {
            get { return m_groupId; }
            set { m_groupId = value; }
        }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public int brandId
        {
            get { return m_brandId; }
            set { m_brandId = value; }
        }

        /// <summary>
        /// 子品牌ID
        /// </summary>
        public string subBrandId
        {
            get { return m_subBrandId; }
            set { m_subBrandId = value; }
        }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName
        {
            get { return m_brandName; }
            set { m_brandName = value; }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public string storeId
        {
            get { return m_storeId; }
            set { m_storeId = value; }
        }

        /// <summary>
        /// 子门店ID 其实就是 SubstoreId
        /// </summary>
        public string subStoreId
        {
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }

        /// <summary>
        /// 子门店名称
        /// </summary>
        public string storeName
        {
            get { return m_storeName; }
            set { m_storeName = value; }
        }

        /// <summary>
        /// 省ID
        /// </summary>
        public string provinceId
        {
            get { return m_provinceId; }
            set { m_provinceId = value; }
        }

        /// <summary>
        /// 省名称
        /// </summary>
        public string provinceName
        {
            get { return m_provinceName; }
            set { m_provinceName = value; }
        }

        /// <summary>
        /// 市ID
        /// </summary>
        public string cityId
        {
            get { return m_cityId; }
            set { m_cityId = value; }
        }

        /// <summary>
        /// 市名称
        /// </summary>
        public string cityName
        {
            get { return m_cityName; }
            set { m_cityName = value; }
        }

        /// <summary>
        /// 区/县ID
        /// </summary>
        public string districtId
        {
            get { return m_districtId; }
            set { m_districtId = value; }
        }

        /// <summary>
        /// 区/县名称
        /// </summary>
        public string districtName
        {
            get { return m_districtName; }
            set { m_districtName = value; }
        }

        public string townName
        {
            get { return m_townName; }
            set { m_townName = value; }
        }

        /// <summary>
        /// 商圈
        /// </summary>
        public string tradeArea
        {
            get { return m_tradeArea; }
            set { m_tradeArea = value; }
        }

        /// <summary>
        /// 销售区域
        /// </summary>
        public string saleArea
        {
            get { return m_saleArea; }
            set { m_saleArea = value; }
        }

        /// <summary>
        /// 店铺地址
        /// </summary>
        public string storeAddress
        {
            get { return m_storeAddress; }
            set { m_storeAddress = value; }
        }

        /// <summary>
        /// 门店地址--纬度
        /// </summary>
        public string latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }

        /// <summary>
        /// 门店地址--经度
        /// </summary>
        public string longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }

        /// <summary>
        /// 门店公告
        /// </summary>
        public string announcement
        {
            get { return m_announcement; }
            set { m_announcement = value; }
        }

        /// <summary>
        /// 门店logo
        /// </summary>
        public string logo
        {
            get { return m_logo; }
            set { m_logo = value; }
        }

        /// <summary>
        /// 门店联系电话
        /// </summary>
        public List<string> phoneList
        {
            get { return m_phoneList; }
            set { m_phoneList = value; }
        }

        /// <summary>
        /// 客服热线
        /// </summary>
        public string customerPhone
        {
            get { return m_customerPhone; }
            set { m_customerPhone = value; }
        }

        /// <summary>
        /// 联系人邮箱
        /// </summary>
        public string contactEmail
        {
            get { return m_contactEmail; }
            set { m_contactEmail = value; }
        }

        /// <summary>
        /// 配送费规则 格式：CandaoDeliveryRange.distance-CandaoDeliveryRange.fee,null,null,null
        /// </summary>
        public string deliveryFee
        {
            get { return m_deliveryFee; }
            set { m_deliveryFee = value; }
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        public List<CandaoBusinessTime> businessTimes
        {
            get { return m_businessTimes; }
            set { m_businessTimes = value; }
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        public List<CandaoBusinessTimePro> businessTimesPro
        {
            get { return m_businessTimesPro; }
            set { m_businessTimesPro = value; }
        }

        /// <summary>
        /// 接单方式 1:即时 2:预约 3:自取
        /// </summary>
        public List<int> orderType
        {
            get { return m_orderType; }
            set { m_orderType = value; }
        }

        /// <summary>
        /// 制作时长
        /// </summary>
        public string avgProductTime
        {
            get { return m_avgProductTime; }
            set { m_avgProductTime = value; }
        }

        /// <summary>
        /// 等待时间
        /// </summary>
        public string waitTime
        {
            get { return m_waitTime; }
            set { m_waitTime = value; }
        }

        /// <summary>
        /// 预约时限 格式:"appointmentDays":"0-1,1-1,3-1,2-1,null,null,null"  Eg: startTime"startTime":9.5,"endTime":22,预约时间0分
        /// </summary>
        public TimeLimit appointment
        {
            get { return m_appointment; }
            set { m_appointment = value; }
        }

        /// <summary>
        /// 自取时限 格式:"diningDays":"0-1,1-1,3-1,2-1,null,null,null"  Eg: startTime"startTime":9.5,"endTime":22,空则默认取自该时间段预约
        /// </summary>
        public TimeLimit takeSelf
        {
            get { return m_takeSelf; }
            set { m_takeSelf = value; }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public List<TakeawayCandaoPayType> payType
        {
            get { return m_payType; }
            set { m_payType = value; }
        }

        /// <summary>
        /// 线上支付渠道
        /// </summary>
        public List<string> onLinePayType
        {
            get { return m_onLinePayType; }
            set { m_onLinePayType = value; }
        }

        /// <summary>
        /// 是否支持发票
        /// </summary>
        public bool isInvoice
        {
            get { return m_isInvoice; }
            set { m_isInvoice = value; }
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        public List<TakeawayCandaoInvoiceType> invoiceType
        {
            get { return m_invoiceType; }
            set { m_invoiceType = value; }
        }

        /// <summary>
        /// 是否开通饿了么配送
        /// </summary>
        public bool eleDelivery
        {
            get { return m_eleDelivery; }
            set { m_eleDelivery = value; }
        }

        /// <summary>
        /// 是否支持运力切换
        /// </summary>
        public bool autoChangeDeliver
        {
            get { return m_autoChangeDeliver; }
            set { m_autoChangeDeliver = value; }
        }

        /// <summary>
        /// 门店忙碌状态 0:正常营业 1:餐厅人满为患
        /// </summary>
        public int busy
        {
            get { return m_busy; }
            set { m_busy = value; }
        }

        /// <summary>
        /// 门店配送范围
        /// </summary>
        public List<CandaoDeliveryRange> deliveryRanges
        {
            get { return m_deliveryRanges; }
            set { m_deliveryRanges = value; }
        }

        /// <summary>
        /// 商家结算平台编码
        /// </summary>
        public string payCode
        {
            get { return m_payCode; }
            set { m_payCode = value; }
        }

        /// <summary>
        /// 公司编号
        /// </summary>
        public string companyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string companyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }

        /// <summary>
        /// 公司地址
        /// </summary>
        public string companyArea
        {
            get { return m_companyArea; }
            set { m_companyArea = value; }
        }

        /// <summary>
        /// 门店店长姓名
        /// </summary>
        public string storeManager
        {
            get { return m_storeManager; }
            set { m_storeManager = value; }
        }

        /// <summary>
        /// 门店店长电话
        /// </summary>
        public string storeManagerPhone
        {
            get { return m_storeManagerPhone; }
            set { m_storeManagerPhone = value; }
        }

        /// <summary>
        /// 门店持证人数
        /// </summary>
        public int staffCount
        {
            get { return m_staffCount; }
            set { m_staffCount = value; }
        }

        /// <summary>
        /// 店面面积
        /// </summary>
        public float storeArea
        {
            get { return m_storeArea; }
            set { m_storeArea = value; }
        }

        /// <summary>
        /// 门店状态 0：开业 1：歇业 2：不用维护 3：关店
        /// </summary>
        public int storeStatus
        {
            get { return m_storeStatus; }
            set { m_storeStatus = value; }
        }

        /// <summary>
        /// 自助取餐内容，格式:CandaoBusinessTime.beginDate-hh:mm:ss,null,null,null CandaoBusinessTime.endDate-hh:mm:ss,null,null,null (美团专用)
        /// </summary>
        public string beginDate
        {
            get { return m_beginDate; }
            set { m_beginDate = value; }
        }

        /// <summary>
        /// 灿道美团专用
        /// </summary>
        public string endDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        /// <summary>
        /// 门店菜品类目(美团专用)
        /// </summary>
        public List<object> category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        /// <summary>
        /// 渠道营业时间(美团专用)
        /// </summary>
        public List<object> channelBusinessTime
        {
            get { return m_channelBusinessTime; }
            set { m_channelBusinessTime = value; }
        }
    }
}

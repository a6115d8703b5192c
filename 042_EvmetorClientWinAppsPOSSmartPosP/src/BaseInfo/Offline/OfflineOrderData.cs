/*
 * Holds one offline sale order as a plain data object. It carries header values such as trade and
 * bill type, numbers, date and amounts, plus table and member details, operator and upload state,
 * with sale lines in ItemList and payment lines in PayList. Apart from CustomerName, Telephone,
 * ArriveAddress and ArriveNote, whose getters turn a stored null into an empty string, each
 * property only stores and returns its value, so nothing here checks or derives data. Four
 * properties carry JsonProperty names, so Newtonsoft.Json writes and reads them as OperDate,
 * CustNum, SaleFlow and PayFlow. The file also declares TenantRedisModel, a small store record
 * that OfflineOrderData does not reference.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline
{
    /// <summary>
    /// cr_order 数据的缓存对象
    /// </summary>
    [Serializable]
    public class OfflineOrderData : BaseData
    {
        /// <summary>
        /// With no initializer this starts at the enum's default value, and SaleType, BillType and
        /// FromType are kept as three separate values that nothing here keeps consistent. Because
        /// the class is marked Serializable, binary serialization of an instance also needs every
        /// field type to be serializable, including the element types behind ItemList, PayList,
        /// ReturnInfoList, MemberInfoList and SaleCardNoFlows.
        /// </summary>
        private OrderType m_saleType;
        /// <summary>
        /// 交易类型
        /// </summary>
        public OrderType SaleType
        {
            get
            {
                return m_saleType;
            }
            set
            {
                m_saleType = value;
            }
        }


        /// <summary>
        /// OrderId is an int here, while OfflinePayItemData.OrderId is a string, so matching a
        /// payment line to its order by id needs a conversion, for example 12 to "12".
        /// </summary>
        private int m_orderId =0 ;
        /// <summary>
        /// 销售单ID
        /// </summary>
        public int OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        /// <summary>
        /// OrderNo and the other strings given "" start empty, whereas strings without an
        /// initializer, such as BillDate, TimeSegment and SourceOrderNo, start null; readers of a
        /// new instance see both cases.
        /// </summary>
        private string m_orderNo ="";
        /// <summary>
        /// 销售单号
        /// </summary>
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        private BillType m_billType;
        /// <summary>
        /// 销售单据类型
        /// </summary>
        public BillType BillType
        {
            get { return m_billType; }
            set { m_billType = value; }
        }

        private OrderFromType m_fromType;
        /// <summary>
        /// 键盘和扫描枪录入
        /// </summary>
        public OrderFromType FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }


        private bool m_isPackage;
        /// <summary>
        /// 是否打包
        /// </summary>
        public bool IsPackage
        {
            get { return m_isPackage; }
            set { m_isPackage = value; }
        }
        private OrderDeliverType m_orderDeliverType;
        /// <summary>
        /// 出货类型
        /// </summary>
        public OrderDeliverType OrderDeliverType
        {
            get
            {
                return m_orderDeliverType;
            }
            set
            {
                m_orderDeliverType = value;
            }
        }
        /// <summary>
        /// Kept as a raw int with no check, so a value outside the documented 0, 2 and 4 is stored
        /// and returned as given.
        /// </summary>
        private int m_memberstatus = 0;
        /// <summary>
        /// 手机卡挂失状态0无、2挂失、4解挂
        /// </summary>
        public int Memberstatus
        {
            get { return m_memberstatus; }
            set { m_memberstatus = value; }
        }
        /// <summary>
        /// Null until set; because of the JsonProperty attribute, JSON carries this value under the
        /// key OperDate in both directions, and no date format is imposed on the text.
        /// </summary>
        private string m_billDate;
        /// <summary>
        /// 交易日期
        /// </summary>
        [JsonProperty("OperDate")]
        public string BillDate
        {
            get { return m_billDate; }
            set { m_billDate = value; }
        }

        private string m_timeSegment;
        /// <summary>
        /// 交易时段
        /// </summary>
        public string TimeSegment
        {
            get { return m_timeSegment; }
            set { m_timeSegment = value; }
        }
        /// <summary>
        /// Stored exactly as assigned; nothing in this class recomputes it from ItemList or
        /// PayList, so keeping it in step with the lines is up to the code that fills the order.
        /// </summary>
        private decimal m_saleAmount;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmount
        {
            get { return m_saleAmount; }
            set { m_saleAmount = value; }
        }
        private DiscountReason m_discountReason;
        /// <summary>
        /// 折扣原因
        /// </summary>
        public DiscountReason DiscountReason
        {
            get { return m_discountReason; }
            set { m_discountReason = value; }
        }
        private DiscountType m_discountType;
        /// <summary>
        /// 折扣类型
        /// </summary>
        public DiscountType DiscountType {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        private string m_cardNo = "";
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }

        private string m_flowNo = "";
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowNo
        {
            get { return m_flowNo; }
            set { m_flowNo = value; }
        }

        private string m_thirdFlowNo = "";
        /// <summary>
        /// 第三方流水号
        /// </summary>
        public string ThirdFlowNo {
            get { return m_thirdFlowNo; }
            set { m_thirdFlowNo = value; }
        }

        private string m_takeNo = "";
        /// <summary>
        /// 取餐号
        /// </summary>
        public string TakeNo {
            get { return m_takeNo; }
            set { m_takeNo = value; }
        }

        /// <summary>
        /// Serialized under the key CustNum; the int is 0 when no value has been assigned.
        /// </summary>
        private int m_consumerCount;
        /// <summary>
        /// 客户数
        /// </summary>
        [JsonProperty("CustNum")]
        public int ConsumerCount {
            get { return m_consumerCount; }
            set { m_consumerCount = value; }
        }

        private string m_areaName = "";
        /// <summary>
        /// 餐桌区域名称
        /// </summary>
        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }

        private long m_areaId;
        /// <summary>
        /// 餐桌区域Id
        /// </summary>
        public long AreaId {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// AreaId and DeskId are longs that default to 0, so a zero reads the same whether the
        /// value was never assigned or was set to 0.
        /// </summary>
        private long m_deskId = 0;
        /// <summary>
        /// 餐桌Id
        /// </summary>
        public long DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }

        /// <summary>
        /// Null until set. The matching property on OfflinePayItemData is spelled TemporaryOrderNo,
        /// so mapping by property name does not pair the two.
        /// </summary>
        private string m_temporayOrderNo;
        /// <summary>
        /// 临时单号（用于生成PAD挂单，回单支付）
        /// </summary>
        public string TemporayOrderNo
        {
            get { return m_temporayOrderNo; }
            set { m_temporayOrderNo = value; }
        }

        /// <summary>
        /// Starts as an empty list and is written and read in JSON as SaleFlow; the setter accepts
        /// any list, including null, so a caller that replaces it can leave ItemList null.
        /// </summary>
        private List<OfflineSaleItemData> m_itemList = new List<OfflineSaleItemData>();
        /// <summary>
        /// 销售明细
        /// </summary>
        [JsonProperty("SaleFlow")]
        public List<OfflineSaleItemData> ItemList
        {
            get { return m_itemList; }
            set { m_itemList = value; }
        }

        /// <summary>
        /// Same pattern as ItemList: an empty list at creation, exposed in JSON as PayFlow, and
        /// replaceable with any list or null through the setter.
        /// </summary>
        private List<OfflinePayItemData> m_payList = new List<OfflinePayItemData>();
        /// <summary>
        /// 支付明细
        /// </summary>
        [JsonProperty("PayFlow")]
        public List<OfflinePayItemData> PayList
        {
            get { return m_payList; }
            set { m_payList = value; }
        }
        private string m_memo = "";
        /// <summary>
        /// 销售备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        private string m_sourceOrderNo;
        /// <summary>
        /// 原销售单号
        /// </summary>
        public string SourceOrderNo {
            get { return m_sourceOrderNo; }
            set { m_sourceOrderNo = value; }
        }

        private string m_returnReason = "";
        /// <summary>
        /// 退货原因
        /// </summary>
        public string ReturnReason {
            get { return m_returnReason; }
            set { m_returnReason = value; }
        }

        /// <summary>
        /// Starts as an empty list; with no JsonProperty attribute it keeps its C# name
        /// ReturnInfoList in JSON.
        /// </summary>
        private List<ReturnInfoData> m_returnInfoList = new List<ReturnInfoData>();
        /// <summary>
        /// 退货信息
        /// </summary>
        public List<ReturnInfoData> ReturnInfoList {
            get { return m_returnInfoList; }
            set { m_returnInfoList = value; }
        }

        private string m_memberCode;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCode
        {
            get { return m_memberCode; }
            set { m_memberCode = value; }
        }

        private long m_memberId;
        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }
        private string m_memberName = "";
        /// <summary>
        /// 会员卡名称
        /// </summary>
        public string MemberName
        {
            get { return m_memberName; }
            set { m_memberName = value; }
        }

        /// <summary>
        /// 会员剩余储值
        /// </summary>
        private decimal m_remainSavingAmount;
        /// <summary>
        /// 会员剩余储值
        /// </summary>
        public decimal RemainSavingAmount
        {
            get { return m_remainSavingAmount; }
            set { m_remainSavingAmount = value; }
        }
        private decimal m_bookUpAmount;
        /// <summary>
        /// 会员预存余额
        /// </summary>
        public decimal BookUpAmount
        {
            get { return m_bookUpAmount; }
            set { m_bookUpAmount = value; }
        }

        /// <summary>
        /// 会员卡信息
        /// </summary>
        public List<MemberData> MemberInfoList { get; set; }

        /// <summary>
        /// MemberInfoList, just above, is an auto-property with no initializer, so unlike ItemList
        /// and PayList it is null on a new instance until assigned.
        /// </summary>
        private int m_remainScore;
        /// <summary>
        /// 会员卡剩余积分
        /// </summary>
        public int RemainScore
        {
            get { return m_remainScore; }
            set { m_remainScore = value; }
        }

        private long m_memberTypeId;
        /// <summary>
        /// 会员卡类型ID
        /// </summary>
        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }

        private string m_memberTypeName;
        /// <summary>
        /// 会员卡类型名称
        /// </summary>
        public string MemberTypeName
        {
            get { return m_memberTypeName; }
            set { m_memberTypeName = value; }
        }

        /// <summary>
        /// Although the meaning is yes or no, IsSaving is a string and IsBookOpen below is an int,
        /// and neither restricts which values are stored.
        /// </summary>
        private string m_isSaving;
        /// <summary>
        /// 是否充值
        /// </summary>
        public string IsSaving
        {
            get { return m_isSaving; }
            set { m_isSaving = value; }
        }
        private int m_isBookOpen;
        /// <summary>
        /// 是否预存开卡
        /// </summary>
        public int IsBookOpen
        {
            get { return m_isBookOpen; }
            set { m_isBookOpen = value; }
        }

        private string m_operaterCode;
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string OperaterCode
        {
            get { return m_operaterCode; }
            set { m_operaterCode = value; }
        }

        private string m_operaterName;
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperaterName
        {
            get { return m_operaterName; }
            set { m_operaterName = value; }
        }

        /// <summary>
        /// The lower-case name sxid is also its JSON key, since it has no JsonProperty attribute;
        /// it starts as an empty string.
        /// </summary>
        private string m_sxid = "";
        /// <summary>
        /// 网络交易单号
        /// </summary>
        public string sxid
        {
            get { return m_sxid; }
            set { m_sxid = value; }
        }

        private string m_clientCode;
        /// <summary>
        /// 终端号
        /// </summary>
        public string ClientCode
        {
            get { return m_clientCode; }
            set { m_clientCode = value; }
        }

        /// <summary>
        /// An enum here, while OfflineOrderQuery filters on upload status through its int Status,
        /// so comparing the two needs a cast.
        /// </summary>
        private UploadState m_uploadStatus;
        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadState UploadStatus
        {
            get { return m_uploadStatus; }
            set { m_uploadStatus = value; }
        }

        private int m_frequency;
        /// <summary>
        /// 交易次数
        /// </summary>
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }

        /// <summary>
        /// The getter maps a stored null to an empty string. After CustomerName = null, reading it
        /// returns "", and Newtonsoft.Json, which reads through the getter, writes "" rather than
        /// null.
        /// </summary>
        private string m_customerName = "";
        public string CustomerName
        {
            get
            {
                if (m_customerName == null)
                    return "";
                return m_customerName;
            }
            set
            {
                m_customerName = value;
            }
        }

        /// <summary>
        /// Same null-to-empty getter as CustomerName, so callers never receive null from Telephone.
        /// </summary>
        private string m_telephone="";
        public string Telephone
        {
            get
            {
                if (m_telephone == null)
                    return "";
                return m_telephone;
            }
            set
            {
                m_telephone = value;
            }
        }

        /// <summary>
        /// Same null-to-empty rule, so ArriveAddress reads as "" after being set to null.
        /// </summary>
        private string m_arriveAddress = "";
        public string ArriveAddress
        {
            get
            {
                if (m_arriveAddress == null)
                    return "";
                return m_arriveAddress;
            }
            set
            {
                m_arriveAddress = value;
            }
        }

        /// <summary>
        /// The getter returns "" for a stored null, matching the three properties above.
        /// </summary>
        private string m_arriveNote = "";
        public string ArriveNote
        {
            get
            {
                if (m_arriveNote == null) return "";
                return m_arriveNote;
            }
            set
            {
                m_arriveNote = value;
            }
        }

        private long m_waiterid;
        /// <summary>
        /// MarketerId, and PayOperId below, are longs defaulting to 0, with no check that the id
        /// exists.
        /// </summary>
        private long m_marketerid;
        /// <summary>
        /// 营销员ID
        /// </summary>
        public long MarketerId
        {
            get
            {
                return m_marketerid;
            }
            set { m_marketerid = value; }
        }

        public bool IsLowConsumer { get; set; }
        private long m_payoperid;
        /// <summary>
        /// 结算员ID
        /// </summary>
        public long PayOperId
        {
            get { return m_payoperid; }
            set { m_payoperid = value; }
        }

        /// <summary>
        /// 销售券号
        /// </summary>
        public List<SaleCardNoFlow> SaleCardNoFlows { get; set; }

        /// <summary>
        /// 是否临时单
        /// </summary>
        public bool IsTemporary { get; set; }

        /// <summary>
        /// PageSize, PageIndex and Total are plain ints that start at 0 and are serialized with the
        /// order like any other public property.
        /// </summary>
        public int PageSize { get; set; }

        public int PageIndex { get; set; }

        public int Total { get; set; }
    }

    /// <summary>
    /// Holds a store's code, name and id. Unlike OfflineOrderData it has no base class and no
    /// Serializable attribute, and each member is an auto-property that starts null or 0.
    /// </summary>
    public class TenantRedisModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// A plain string with no default, null until assigned.
        /// </summary>
        public string TenantModN { get; set; }
    }
}

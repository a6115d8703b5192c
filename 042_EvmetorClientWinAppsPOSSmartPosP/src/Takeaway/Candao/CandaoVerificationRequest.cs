/*
 * Carries the request body for the takeout calculate and pre-order calls. It holds the member,
 * store and order identity, the amount, the cards and discounts to apply, the employee details,
 * and the device and time of the operation. Each property is a plain get/set over its own field or
 * an auto-property, with no validation and no defaults beyond null and 0. The caller must
 * therefore fill in every value the call needs.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 外卖 计算 、 预下单 接口请求
    /// </summary>
    public class CandaoVerificationRequest
    {
        /// <summary>
        /// Takes any int; values outside the documented ones are kept as given.
        /// </summary>
        private int m_optType;
        private string m_cardNo;
        private string m_memberName;
        private string m_openid;
        /// <summary>
        /// Unlike some request types, subStoreId here does not fall back to storeId when empty;
        /// each value is returned exactly as stored.
        /// </summary>
        private string m_storeId;
        private string m_subStoreId;
        private string m_orderId;
        private string m_extOrderId;
        private string m_fromType;
        private string m_orderType;
        private int m_verificationType;
        private string m_thirdSn;
        /// <summary>
        /// Held as a double, so decimal amounts such as 0.1 are not exact; small differences can
        /// appear when this is compared with amounts from other sources.
        /// </summary>
        private double m_price;
        /// <summary>
        /// Both lists start as null, not empty, so code that enumerates them must check for null
        /// when they were never assigned.
        /// </summary>
        private List<CandaoMemberCardList> m_memberCardList;
        private List<CandaoPreferential> m_preferential;
        /// <summary>
        /// Defaults to 0, which is neither of the documented values, so it needs to be set
        /// explicitly.
        /// </summary>
        private int m_isEmployee;
        /// <summary>
        /// The staff fields are independent strings; nothing here requires them to be filled when
        /// isEmployee marks an employee.
        /// </summary>
        private string m_staffId;
        private string m_staffName;
        private string m_staffNo;
        private string m_deviceId;
        /// <summary>
        /// Kept as text with no format applied here, so the caller decides how the time is written.
        /// </summary>
        private string m_updateTime;
        /// <summary>
        /// 1.精确计算 2.系统推荐计算
        /// </summary>
        public int optType
        {
            get
            {
                return m_optType;
            }
            set
            {
                m_optType = value;
            }
        }
        /// <summary>
        /// 会员号
        /// </summary>
        public string cardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string memberName
        {
            get { return m_memberName; }
            set { m_memberName = value; }
        }
        /// <summary>
        /// 小程序平台获取的用户OPENID;仅外卖小程序支持使用会员优惠券，线上端优惠只支持ecard储值卡
        /// </summary>
        public string openid
        {
            get { return m_openid; }
            set { m_openid = value; }
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public string storeId
        {
            get { return m_storeId; }
            set { m_storeId = value; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string subStoreId
        {
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }
        /// <summary>
        /// 订单标识
        /// </summary>
        public string orderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        /// <summary>
        /// 外部系统订单唯一标识
        /// </summary>
        public string extOrderId
        {
            get { return m_extOrderId; }
            set { m_extOrderId = value; }
        }
        /// <summary>
        /// 外部应用标识
        /// </summary>
        public string fromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        /// <summary>
        /// 订单类型标识
        /// </summary>
        public string orderType
        {
            get { return m_orderType; }
            set { m_orderType = value; }
        }
        /// <summary>
        /// 1-完全一致（crm直接原样存储）2-订单金额变化（支付返回直接存储，发起logout crm提示，但订单使用crm计算结果支付） /推送crm/ pushSalesOrderVoucher 3-支付串变化（支付返回直接存储，logout crm提示，但订单使用crm计算结果支付）/推送crm/pushSalesOrderSettlement
        /// </summary>
        public int verificationType
        {
            // Any int is accepted; the documented values are not enforced in this class.
            get
            {
                return m_verificationType;
            }
            set
            {
                m_verificationType = value;
            }
        }
        /// <summary>
        /// 三方流水号  企业微信订单号（可用于搜索js优惠）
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
        /// <summary>
        /// 订单金额
        /// </summary>
        public double price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// 使用的会员储值卡列表,当会员储值卡抵扣时必传
        /// </summary>
        public List<CandaoMemberCardList> memberCardList
        {
            get { return m_memberCardList; }
            set { m_memberCardList = value; }
        }
        /// <summary>
        /// A separate auto-property that shares no storage with the preferential list: assigning
        /// the list leaves this string unchanged, and the reverse is also true, so both must be set
        /// if both are sent.
        /// </summary>
        public string preferentialstr
        {
            get;
            set;
        }
        /// <summary>
        /// 使用的优惠列表
        /// </summary>
        public List<CandaoPreferential> preferential
        {
            get { return m_preferential; }
            set { m_preferential = value; }
        }
        /// <summary>
        ///1.普通用户 2.员工
        /// </summary>
        public int isEmployee
        {
            get
            {
                return m_isEmployee;
            }
            set
            {
                m_isEmployee = value;
            }
        }
        /// <summary>
        /// 员工ID(员工优惠必传)
        /// </summary>
        public string staffId
        {
            get
            {
                return m_staffId;
            }
            set
            {
                m_staffId = value;
            }
        }
        /// <summary>
        /// 员工姓名(员工优惠必传)
        /// </summary>
        public string staffName
        {
            get
            {
                return m_staffName;
            }
            set
            {
                m_staffName = value;
            }
        }
        /// <summary>
        /// 员工编号(员工优惠必传)
        /// </summary>
        public string staffNo
        {
            get
            {
                return m_staffNo;
            }
            set
            {
                m_staffNo = value;
            }
        }
        /// <summary>
        /// 操作设备ID
        /// </summary>
        public string deviceId
        {
            get
            {
                return m_deviceId;
            }
            set
            {
                m_deviceId = value;
            }
        }
        /// <summary>
        /// 操作时间字符串，精确到秒
        /// </summary>
        public string updateTime
        {
            get
            {
                return m_updateTime;
            }
            set
            {
                m_updateTime = value;
            }
        }
    }
}

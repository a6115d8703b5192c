/*
 * Serializable records for the payment side of a sale. PayItemData is one payment line of an
 * order, StoreValueItem is one stored-value record tied to an order and a card, and
 * DiscountBackData caches a discount type with a price and an amount. The first two derive from
 * BaseData and DiscountBackData does not. Every member is a plain field or auto-property with no
 * validation or calculation, so callers must work out any derived figure and store it here.
 */
using System;


using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// One payment line, linked to its order by OrderId and OrderNo. PayId, RowNo and the amounts
    /// are stored as set, with no check for uniqueness, sign or range.
    /// </summary>
    [Serializable]
    public class PayItemData : BaseData
    {
        private string m_orderId;
        /// <summary>
        /// OrderNo starts as an empty string while OrderId starts as null, so a check for "no
        /// order" must treat the two differently.
        /// </summary>
        private string m_orderNo = "";
        private long m_payId;
        private int m_rowNo;
        private PayAction m_payAction;
        /// <summary>
        /// Each new PayItemData gets its own PayModeData instance, so PayMode is not null unless a
        /// caller assigns null.
        /// </summary>
        private PayModeData m_payMode = new PayModeData();
        private decimal m_payAmount;
        private decimal m_returnAmount;
        /// <summary>
        /// Backs the RewardAmount property; the field and the property have different names.
        /// </summary>
        private decimal m_giveAmount;
        /**
         * 这里需要记录多付金额，在单据查询的地方调用PayItems的数量
         * 又根据单据的应收付PayValue和应退将PayValue计算出多付的数量
         * */
        private decimal m_payDiffAmount;
        private string m_isHuang = "0";
        private VerChannel m_paychannel;
        private long m_couponid;

        private PayFromType m_payFromType;//支付方来源

        private string m_OperCode;//授权操作员

        /// <summary>
        /// Backs RealPayAmount, which is kept apart from PayAmount, ReturnAmount and PayDiffAmount.
        /// Nothing here ties these amounts together, so callers must keep them consistent.
        /// </summary>
        private decimal m_realPayAmount;

        public PayItemData() 
        {
        }

        public string OrderId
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

        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        public long PayId
        {
            get
            {
                return m_payId;
            }
            set
            {
                m_payId = value;
            }
        }

        public int RowNo
        {
            get
            {
                return m_rowNo;
            }
            set
            {
                m_rowNo = value;
            }
        }

        public PayAction PayAction
        {
            get
            {
                return m_payAction;
            }
            set
            {
                m_payAction = value;
            }
        }

        public PayModeData PayMode
        {
            get
            {
                return m_payMode;
            }
            set
            {
                m_payMode = value;
            }
        }

        public decimal PayAmount
        {
            get
            {
                return m_payAmount;
            }
            set
            {
                m_payAmount = value;
            }
        }

        /**
         * 这里需要记录多付金额，在单据查询的地方调用PayItems的数量
         * 又根据单据的应收付PayValue和应退将PayValue计算出多付的数量
         * */
        public decimal PayDiffAmount
        {
            get
            {
                return m_payDiffAmount;
            }
            set
            {
                m_payDiffAmount = value;
            }
        }

        public decimal ReturnAmount
        {
            get
            {
                return m_returnAmount;
            }
            set
            {
                m_returnAmount = value;
            }
        }

        public decimal RewardAmount
        {
            get
            {
                return m_giveAmount;
            }
            set
            {
                m_giveAmount = value;
            }
        }

        /// <summary>
        /// The auto-properties below have no backing fields or defaults, so strings start as null,
        /// numbers at zero and IsDeposit at false.
        /// </summary>
        public String PayCardNo { get; set; }

        public String PayQrCode { get; set; }

        public String ReferenceNo { get; set; }

        public String TerminalNo { get; set; }

        public bool IsDeposit { get; set; }

        public int PayScore { get; set; }

        public string Memo { get; set; }

        public string PayOrderNo { get; set; }

        public VerChannel PayChannel
        {
            get { return m_paychannel; }
            set { m_paychannel = value; }
        }
        /**
         * 用于记录储值抵/退券账号。
         * */
        public long CouponId
        {
            get
            {
                return m_couponid;
            }
            set
            {
                m_couponid = value;
            }
        }

        /// <summary>
        /// 客户实付收入的支付方式的实际金额
        /// </summary>
        public decimal RealPayAmount 
        {
            get
            {
                return m_realPayAmount; 
            }
            set 
            {
                m_realPayAmount = value;
            }
        }

        /// <summary>
        /// Member values are stored on the payment line as callers set them. Nothing in this class
        /// keeps them in step with a member record.
        /// </summary>
        public long MemberId { get; set; }

        public string MemberName { get; set; }

        public decimal MemberRemainAmount { get; set; }

        public int MemberRemainScore { get; set; }

        public decimal MemberBookUpAmount { get; set; }

        public decimal Qty { get; set; }

        public PayFromType PayFromType
        {
            get
            {
                return m_payFromType;
            }
            set
            {
                m_payFromType = value;
            }
        }

        public string OperCode
        {
            get
            {
                return m_OperCode;
            }
            set
            {
                m_OperCode = value;
            }
        }
    }

    /// <summary>
    /// One stored-value record, linked to an order by OrderId and OrderNo and to a card by
    /// PayCardNo. It holds the amount, reward, remaining balance, operator, time and pay mode.
    /// </summary>
    [Serializable]
    public class StoreValueItem : BaseData
    {
        public StoreValueItem() 
        {
        }

        /// <summary>
        /// These two fields are public and are also exposed through properties, so writes through
        /// either path change the same storage.
        /// </summary>
        public long m_storeValueItemId;
        public SotreValueItemType m_itemType;

        private string m_orderId;
        private string m_orderNo = "";
        private string m_payCardNo;
        private decimal m_amount;
        private decimal m_rewardAmount;
        private decimal m_remainAmount;
        /// <summary>
        /// The operator is held as a UserData value and OperateTime as a string, so callers decide
        /// the time format.
        /// </summary>
        private Authorize.User.UserData m_operatorData;
        private string m_operateTime;

        private PayModeData m_payMode = new PayModeData();
        private string m_memo = "";
        
        public long StoreValueItemId
        {
            get { return m_storeValueItemId; }
            set { m_storeValueItemId = value; }
        }

        public SotreValueItemType ItemType
        {
            get { return m_itemType; }
            set { m_itemType = value; }
        }

        public PayModeData PayMode
        {
            get { return m_payMode; }
            set { m_payMode = value; }
        }

        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        public string PayCardNo
        {
            get { return m_payCardNo; }
            set { m_payCardNo = value; }
        }
        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        public decimal RewardAmount
        {
            get { return m_rewardAmount; }
            set { m_rewardAmount = value; }
        }

        public decimal RemainAmount
        {
            get { return m_remainAmount; }
            set { m_remainAmount = value; }
        }

        public Authorize.User.UserData OperatorData
        {
            get { return m_operatorData; }
            set { m_operatorData = value; }
        }

        public string OperateTime
        {
            get { return m_operateTime; }
            set { m_operateTime = value; }
        }

        /// <summary>
        /// The upload flag is a string that starts as "0" on each new object; callers set any other
        /// value.
        /// </summary>
        string m_isUpload = "0";
        public string IsUpload
        {
            get { return m_isUpload; }
            set { m_isUpload = value; }
        }
        
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        string m_gid;
        public string GID
        {
            get { return m_gid; }
            set { m_gid = value; }
        }

        /// <summary>
        /// Starts at zero and the class never changes it, so any counting is done by callers.
        /// </summary>
        int m_frequency = 0;
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
    }

    /// <summary>
    /// Caches a discount type with a price and an amount. Unlike the two classes above, it does not
    /// derive from BaseData.
    /// </summary>
    [Serializable]
    public class DiscountBackData
    { 
        public DiscountBackData(){ }
        private int m_discountType;
        private decimal m_cachePrice;
        private decimal m_cacheAmount;
        public int DiscountType { 
            get { return m_discountType; }
            set { m_discountType = value; } 
        }
        public decimal CachePrice
        {
            get { return m_cachePrice; }
            set { m_cachePrice = value; }
        }
        public decimal CacheAmount { 
            get { return m_cacheAmount; }
            set { m_cacheAmount = value; } 
        }
    }
}

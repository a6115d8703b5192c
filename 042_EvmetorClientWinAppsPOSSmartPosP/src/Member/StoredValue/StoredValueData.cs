/*
 * Records one member stored-value transaction as a serializable base-data object: member,
 * transaction type, payment ways, amounts, operator, bill number, upload and refund states, reward
 * details and a cloud-side id. Most properties only store their field, but four compute on read:
 * TransTypeText maps the type code to a label, SavingAmount adds the real and reward amounts,
 * RewardCouponStr substitutes fixed text when empty, and ErrorMsg cuts an over-long message. The
 * member snapshot and several purchase details are auto-properties with no explicit backing field.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue
{
    /// <summary>
    /// 会员储值
    /// </summary>
    [Serializable]
    public class StoredValueData : Common.ComBase.BaseData
    {
        private long m_Id;
        private long m_MemberId;
        /// <summary>
        /// The transaction code is a short with no enum; TransTypeText reads this same field, so
        /// setting TransType changes the label at once.
        /// </summary>
        private short m_TransType;
        /// <summary>
        /// Each payment way is kept twice, as an id and as a name, in separate fields; setting one
        /// does not update the other.
        /// </summary>
        private long m_PaymentId;
        private long m_DepositPaymentId;
        private string m_PaymentName;
        private string m_DepositPaymentName;
        private string m_PayCardNo;
        private long m_RefId;
        /// <summary>
        /// RealAmount and DepositAmount are separate: the first feeds SavingAmount, the second is
        /// only stored.
        /// </summary>
        private decimal m_RealAmount;
        private decimal m_DepositAmount;
        private decimal m_RemainSavingAmount;
        private long m_OperId;
        /// <summary>
        /// OperDate is a DateTime, unlike the string dates in the other member records, so it is
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime m_OperDate;
        private string m_Memo;
        private string m_BillNo;
        /// <summary>
        /// The upload and refund states, like State below, are enum fields that hold their enum's
        /// zero value until set.
        /// </summary>
        private UploadState m_uploadState;
        private RefundState m_refundState;
        /// <summary>
        /// Kept as a string rather than System.Guid, so any text is accepted and no format is
        /// checked.
        /// </summary>
        private string m_Guid;
        private int m_Frequency;
        private bool m_ClearAllowance;
        /// <summary>
        /// SavingAmount adds the reward amount to RealAmount, while the reward score and coupon
        /// fields are only stored.
        /// </summary>
        private decimal m_rewardAmount;
        private decimal m_rewardScore;
        private string m_rewardCoupon;
        private string m_rewardcouponstr;
        private long m_onlineId;//云端单据的id

        private StoredValueState m_state;
        private string m_errorMsg;

        /// <summary>
        /// AddAmount and GiftRate are independent of RealAmount and RewardAmount; SavingAmount uses
        /// only the latter two.
        /// </summary>
        private decimal m_addamount;
        private decimal m_giftrate;

        #region ...    属性    ...

        /// <summary>
        /// 记录唯一的主键
        /// </summary>
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>会员ID</summary>
        public long MemberId
        {
            get { return m_MemberId; }
            set { m_MemberId = value; }
        }

        /// <summary>交易类型: 0销售付款1充储值2销售退款5充储值扣款</summary>
        /// <remarks>交易类型: 0销售付款1充储值2销售退款5充储值扣款</remarks>
        public Int16 TransType
        {
            get { return m_TransType; }
            set { m_TransType = value; }
        }

        /// <summary>交易类型: 0销售付款1充储值2销售退款5充储值扣款</summary>
        public String TransTypeText
        {
            get
            {
                // Starts empty, but every path through the switch assigns a label, so the empty
                // value is never returned.
                string strResult = string.Empty;
                // Code 0 and any unlisted code share one branch, so a code such as 3 or 4 reads
                // the same as 0; only 1, 2 and 5 get labels of their own.
                switch (m_TransType)
                {
                    case 0:
                    default:
                        strResult = "销售付款";
                        break;
                    case 1:
                        strResult = "充储值";
                        break;
                    case 2:
                        strResult = "销售退款";
                        break;
                    case 5:
                        strResult = "扣储值";
                        break;
                }
                return strResult;
            }
        }

        /// <summary>交易方式</summary>
        /// <remarks>交易方式</remarks>
        public long PaymentId
        {
            get { return m_PaymentId; }
            set { m_PaymentId = value; }
        }

        /// <summary>交易方式</summary>
        public string PaymentName
        {
            get { return m_PaymentName; }
            set { m_PaymentName = value; }
        }

        /// <summary>储值相对应的充值交易方式</summary>
        /// <remarks>储值相对应的充值交易方式</remarks>
        public long DepositPaymentId
        {
            get { return m_DepositPaymentId; }
            set { m_DepositPaymentId = value; }
        }

        /// <summary>储值相对应的充值交易方式</summary>
        public string DepositPaymentName
        {
            get { return m_DepositPaymentName; }
            set { m_DepositPaymentName = value; }
        }

        /// <summary>储值卡号</summary>
        /// <remarks>储值卡号</remarks>
        public String PayCardNo
        {
            get { return m_PayCardNo; }
            set { m_PayCardNo = value; }
        }

        /// <summary>销售交易ID</summary>
        /// <remarks>销售会员储值的销售交易ID(对于非0交易类型为0), 收款单ID(对于充储值)</remarks>
        public long RefId
        {
            get { return m_RefId; }
            set { m_RefId = value; }
        }

        /// <summary>
        /// 会员储值金额
        /// </summary>
        public decimal SavingAmount
        {
            get
            {
                // Derived, not stored: for example RealAmount 100 and RewardAmount 20 give 120. It
                // has no setter, so changing the total means changing one of its two parts.
                return this.RealAmount + this.RewardAmount;
            }
        }

        /// <summary>
        /// 实际储值金额
        /// </summary>
        public decimal RealAmount
        {
            get { return m_RealAmount; }
            set { m_RealAmount = value; }
        }

        /// <summary>卡当前现金余额(该会员现金卡剩余储值)</summary>
        /// <remarks>卡当前现金余额(该会员现金卡剩余储值)</remarks>
        public decimal RemainSavingAmount
        {
            get { return m_RemainSavingAmount; }
            set { m_RemainSavingAmount = value; }
        }

        /// <summary>每单需要扣款的金额</summary>
        /// <remarks>会员储值单据每单实际需要从储值出账金额</remarks>
        public decimal DepositAmount
        {
            get { return m_DepositAmount; }
            set { m_DepositAmount = value; }
        }

        /// <summary>操作的职员ID</summary>
        public long OperId
        {
            get { return m_OperId; }
            set { m_OperId = value; }
        }

        /// <summary>操作时间</summary>
        public DateTime OperDate
        {
            get { return m_OperDate; }
            set { m_OperDate = value; }
        }

        /// <summary>备注</summary>
        /// <remarks>备注</remarks>
        public String Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        /// <summary>会员售卡单对应SaleShell中单据编号</summary>
        /// <remarks>会员售卡单对应SaleShell中单据编号</remarks>
        public String BillNo
        {
            get { return m_BillNo; }
            set { m_BillNo = value; }
        }


        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadState UploadState
        {
            get { return m_uploadState; }
            set { m_uploadState = value; }
        }

        /// <summary>
        /// 重算状态
        /// </summary>
        public RefundState RefundState
        {
            get { return m_refundState; }
            set { m_refundState = value; }
        }

        /// <summary>
        /// 用于打印
        /// </summary>
        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        /// <summary>
        /// 频率
        /// </summary>
        public Int32 Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        /// <summary>
        /// 余额清零
        /// </summary>
        public bool ClearAllowance
        {
            get { return m_ClearAllowance; }
            set { m_ClearAllowance = value; }
        }


        /// <summary>
        /// 储值赠送金额
        /// </summary>
        public decimal RewardAmount
        {
            get { return m_rewardAmount; }
            set { m_rewardAmount = value; }
        }

        /// <summary>
        /// 金额对应的礼券积分
        /// </summary>
        public decimal RewardScore
        {
            get { return m_rewardScore; }
            set { m_rewardScore = value; }
        }
        /// <summary>
        /// 赠送兑换券
        /// </summary>
        public string RewardCoupon
        {
            get { return m_rewardCoupon; }
            set { m_rewardCoupon = value; }
        }
        /// <summary>
        /// 赠送兑换券描述
        /// </summary>
        public string RewardCouponStr
        {
            get {
                // Null and empty both return the fixed text, so readers never get null or empty
                // here; the setter stores the raw value, so the field itself can still be null.
                if (string.IsNullOrEmpty(m_rewardcouponstr))
                {
                    return "无";
                }
                return m_rewardcouponstr;
            }
            set { m_rewardcouponstr = value; }
        }

        /// <summary>
        /// 云端单据的id
        /// </summary>
        public long OnlineId
        {
            get
            {
                return this.m_onlineId;
            }
            set
            {
                this.m_onlineId = value;
            }
        }
        /// <summary>
        /// 储值状态
        /// </summary>
        public StoredValueState State
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                // Trims only when the text exceeds 512 characters, and then keeps the first 510;
                // for example a 600-character message becomes 510, while one of 512 stays whole.
                // The cut is written back to the field, so reading changes the stored value, and
                // null passes through unchanged.
                if (!string.IsNullOrEmpty(this.m_errorMsg) && this.m_errorMsg.Length > 512)
                {
                    this.m_errorMsg = this.m_errorMsg.Substring(0, 510);
                }
                return this.m_errorMsg;
            }
            set
            {
                // Stores a value of any length; the cut happens only when the value is read.
                this.m_errorMsg = value;
            }
        }
        /// <summary>
        /// 会员加值金额
        /// </summary>
        public decimal AddAmount
        {
            get { return this.m_addamount; }
            set { this.m_addamount = value; }
        }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiftRate
        {
            get { return this.m_giftrate; }
            set { this.m_giftrate = value; }
        }
        /// <summary>
        /// #会员信息
        /// </summary>
        public MemberData MemberInfo { get; set; }

        /// <summary>
        /// 是否使用储值卡
        /// </summary>
        public bool IsUseCoupon { get; set; }

        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 储值类型
        /// </summary>
        public int SavingType { get; set; }

        /// <summary>
        /// 购买的套餐ID
        /// </summary>
        public long MemberPackId { get; set; }
        #endregion
    }
}

/*
 * Serializable record for one stored-value transaction of a member card: the kind of transaction,
 * payment method and card, amounts before and after, operator, time and bill number. It also
 * tracks upload bookkeeping, namely an upload state, a client GUID and a count of upload attempts.
 * MemberInfo points to a MemberData, whose RechargeData points back to a StoredValueData, so the
 * two objects can refer to each other. Each property only returns or stores its private field.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue
{
    /// <summary>
    /// Marked serializable, so the runtime's serializers copy the private fields, including the one
    /// behind the auto-property MemberInfo.
    /// </summary>
    [Serializable]
    public class StoredValueData : BaseData
    {
        /// <summary>
        /// 唯一编号
        /// </summary>
        private long m_Id;
        /// <summary>
        /// 会员标识
        /// </summary>
        private long m_MemberId;
        /// <summary>
        /// 交易类型 0充值1消费2退单撤销3冲账4入扎账5退回现金
        /// </summary>
        private byte m_TransType;
        /// <summary>
        /// 付款方式标识
        /// </summary>
        private long m_PaymentId;
        /// <summary>
        /// 付款方式名称
        /// </summary>
        private string m_PaymentName;
        /// <summary>
        /// 付款卡号
        /// </summary>
        private string m_PayCardNo;
        /// <summary>
        /// 消费单号
        /// </summary>
        private long m_RefId;
        /// <summary>
        /// 交易金额（本位币）
        /// </summary>
        private decimal m_SavingAmount;
        /// <summary>
        /// 实际发生金额
        /// </summary>
        private decimal m_RealAmount;
        /// <summary>
        /// 充值后金额，储值卡余额
        /// </summary>
        private decimal m_RemainSavingAmount;
        /// <summary>
        /// 操作员标识
        /// </summary>
        private long m_OperId;
        /// <summary>
        /// 操作日期
        /// </summary>
        private DateTime m_OperDate;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_Memo;
        /// <summary>
        /// 单号
        /// </summary>
        private string m_BillNo;
        /// <summary>
        /// 提交标识 0未提交 1已提交
        /// </summary>
        private UploadState m_uploadState;
        /// <summary>
        /// 客户端GUID
        /// </summary>
        private string m_Guid;
        /// <summary>
        /// 上传次数
        /// </summary>
        private int m_Frequency;

        /// <summary>
        /// 唯一编号
        /// </summary>
        public long Id
        {
            // Starts at 0 until the caller assigns an id.
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        /// <summary>
        /// 会员标识
        /// </summary>
        public long MemberId
        {
            // A long id of the member; the object itself is reachable separately through
            // MemberInfo.
            get
            {
                return m_MemberId;
            }
            set
            {
                m_MemberId = value;
            }
        }
        /// <summary>
        /// 交易类型0储值1消费
        /// </summary>
        public byte TransType
        {
            // A byte, so only 0 to 255 fit; the field's comment lists codes 0 to 5, while the
            // property's comment names only 0 and 1.
            get
            {
                return m_TransType;
            }
            set
            {
                m_TransType = value;
            }
        }
        /// <summary>
        /// 付款方式标识
        /// </summary>
        public long PaymentId
        {
            // Ties the transaction to a payment method id; PaymentName is kept next to it so it
            // can be shown without another lookup.
            get
            {
                return m_PaymentId;
            }
            set
            {
                m_PaymentId = value;
            }
        }
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PaymentName
        {
            get
            {
                return m_PaymentName;
            }
            set
            {
                m_PaymentName = value;
            }
        }
        /// <summary>
        /// 付款卡号
        /// </summary>
        public string PayCardNo
        {
            // The card number is text, so leading zeros are kept.
            get
            {
                return m_PayCardNo;
            }
            set
            {
                m_PayCardNo = value;
            }
        }
        /// <summary>
        /// 消费单号
        /// </summary>
        public long RefId
        {
            // Refers to a purchase number as a long, whereas BillNo is a string.
            get
            {
                return m_RefId;
            }
            set
            {
                m_RefId = value;
            }
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal SavingAmount
        {
            // The field's comment says this amount is in the base currency, while RealAmount is
            // the amount that actually occurred.
            get
            {
                return m_SavingAmount;
            }
            set
            {
                m_SavingAmount = value;
            }
        }
        /// <summary>
        /// 实际发生金额
        /// </summary>
        public decimal RealAmount
        {
            // A separate figure from SavingAmount; nothing here works one out from the other.
            get
            {
                return m_RealAmount;
            }
            set
            {
                m_RealAmount = value;
            }
        }
        /// <summary>
        /// 储值卡余额
        /// </summary>
        public decimal RemainSavingAmount
        {
            // The balance after this transaction is stored as given; it is not worked out from the
            // other amounts.
            get
            {
                return m_RemainSavingAmount;
            }
            set
            {
                m_RemainSavingAmount = value;
            }
        }
        /// <summary>
        /// 操作员标识
        /// </summary>
        public long OperId
        {
            get
            {
                return m_OperId;
            }
            set
            {
                m_OperId = value;
            }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperDate
        {
            // A DateTime, unlike the string dates on other records, so an unset value is
            // DateTime.MinValue, not null.
            get
            {
                return m_OperDate;
            }
            set
            {
                m_OperDate = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return m_Memo;
            }
            set
            {
                m_Memo = value;
            }
        }
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo
        {
            // Text bill number, separate from the numeric Id and RefId.
            get
            {
                return m_BillNo;
            }
            set
            {
                m_BillNo = value;
            }
        }
        /// <summary>
        /// 提交状态
        /// </summary>
        public UploadState UploadState
        {
            // Starts at the enum's zero value; the field comment calls 0 not uploaded and 1
            // uploaded.
            get
            {
                return m_uploadState;
            }
            set
            {
                m_uploadState = value;
            }
        }
        /// <summary>
        /// 客户端GUID
        /// </summary>
        public string Guid
        {
            // Client GUID kept as text; StoredValueQuery filters on the same field.
            get
            {
                return m_Guid;
            }
            set
            {
                m_Guid = value;
            }
        }
        /// <summary>
        /// 上传次数
        /// </summary>
        public int Frequency
        {
            // Starts at 0; nothing here raises it, so callers that retry uploads must increase it
            // themselves.
            get
            {
                return m_Frequency;
            }
            set
            {
                m_Frequency = value;
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberInfo { get; set; }
    }
}

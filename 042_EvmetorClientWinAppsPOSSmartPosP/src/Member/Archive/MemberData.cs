/*
 * Holds one member record for the POS: identity, contact details, password text, balances, points,
 * coupons and the data of the current purchase or recharge. Nearly every property simply reads and
 * writes its own private field, with no checks, no conversion and no link between fields. The only
 * derived values come from the coupon list: the coupon count and the list of ticked coupons, both
 * computed on each read. A few members are excluded from JSON, so the password-free flag and the
 * dialog result stay local and do not travel with the serialized record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    /// <summary>
    /// Marked serializable for binary and XML-style formatters; Json.NET uses the public properties
    /// and honours the JsonIgnore marks below.
    /// </summary>
    [Serializable()]
    public class MemberData : BaseData
    {
        private long m_memberTypeId;
        private MemberType.MemberTypeData m_memberTypeData;
        private long m_memberId;
        private string m_memberCode;
        private string m_memberName;
        private string m_phone;
        private string m_cardNo;
        private string m_password;
        private string m_oldPassword;
        private string m_birthday;
        /// <summary>
        /// Starts as "0", which is neither of the two values documented on Sex, so a new record
        /// carries that value until one is set.
        /// </summary>
        private string m_sex = "0";
        private string m_email;
        private string m_description;
        private string m_memo;
        private int m_stauts;
        private string m_expireDate;
        private decimal m_depositAmt;
        private decimal m_allowanceAmt;
        private decimal m_principal;
        private int m_consumeCount;
        private decimal m_consumeAmount;
        private decimal m_bookupAmount;
        private decimal m_remainAmount;
        private int m_accountScore;
        private int m_remainScore;
        private List<BaseInfo.Coupon.MemberCoupon> m_couponDatas;
        private int m_couponCount;
        /// <summary>
        /// Created up front, so CurrentConsumeInfoData is not null on a new record unless a caller
        /// assigns null.
        /// </summary>
        private ConsumeInfoData m_currentConsumeInfo = new ConsumeInfoData();
        private long m_marketingId;
        private long m_updatorId;

        private string m_hexPassword;
        private string m_hexOldPassword;
        private string m_hexMemberId;

        private bool m_isValidateSuccess;

        //是否是限制消费
        private bool m_nonReturn;

        /// <summary>
        /// Public and defaulting to "0"; it is not wrapped by any property here, so code reaches it
        /// directly.
        /// </summary>
        public string m_kind = "0";
        private StoredValue.StoredValueData m_rechargeData;

        //是否使用密码
        private bool m_isNotUsePass;

        /// <summary>
        /// Public backing field for DialogResult.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public int m_dialogResult;

        /// <summary>
        /// 会员类型对应ID
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long",
            Justification = "Reviewed. Suppression is OK here.")]
        public long MemberTypeId
        {
            // Kept apart from MemberTypeData: setting the id does not load or replace the type
            // object, and setting the object does not update this id. Callers must keep the two in
            // step.
            get
            {
                // The SuppressMessage attribute above only silences a code-analysis naming rule
                // and has no effect at run time.
                return m_memberTypeId;
            }
            set
            {
                m_memberTypeId = value;
            }
        }

        /// <summary>
        /// 客户类型实体数据定义
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long",
            Justification = "Reviewed. Suppression is OK here.")]
        public MemberType.MemberTypeData MemberTypeData
        {
            get
            {
                return m_memberTypeData;
            }
            set
            {
                m_memberTypeData = value;
            }
        }

        /// <summary>
        /// 会员ID
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long",
            Justification = "Reviewed. Suppression is OK here.")]
        public long MemberId
        {
            get
            {
                return m_memberId;
            }
            set
            {
                m_memberId = value;
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCode
        {
            get
            {
                return m_memberCode;
            }
            set
            {
                m_memberCode = value;
            }
        }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName
        {
            get
            {
                return m_memberName;
            }
            set
            {
                m_memberName = value;
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phone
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
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                return m_cardNo;
            }
            set
            {
                m_cardNo = value;
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get
            {
                // Plain text as entered or loaded. HexPassword is a separate field and is not
                // computed from this one, so changing one leaves the other as it was.
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        /// <summary>
        /// 旧密码
        /// </summary>
        public string OldPassword
        {
            get
            {
                return m_oldPassword;
            }
            set
            {
                m_oldPassword = value;
            }
        }

        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday
        {
            get
            {
                return m_birthday;
            }
            set
            {
                m_birthday = value;
            }
        }

        /// <summary>
        /// 性别，1男， 2女
        /// </summary>
        public string Sex
        {
            get
            {
                return m_sex;
            }
            set
            {
                m_sex = value;
            }
        }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get
            {
                return m_email;
            }
            set
            {
                m_email = value;
            }
        }

        /// <summary>
        /// 会员描述
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return m_memo;
            }
            set
            {
                m_memo = value;
            }
        }

        /// <summary>
        /// 状态：0=正常，-1=锁定。恢复正常操作状态，仅恢复状态为正常
        /// </summary>
        public int Stauts
        {
            get
            {
                // Stored as a bare int; nothing here limits it to the documented 0 and -1, so
                // callers must compare against those values themselves.
                return m_stauts;
            }
            set
            {
                m_stauts = value;
            }
        }

        /// <summary>
        /// 消费次数（注：为减少会员结账时处理时间，该属性会更新为实际会员消费次数+ 本地临时消费次数）
        /// </summary>
        public int ConsumeCount
        {
            get
            {
                return m_consumeCount;
            }
            set
            {
                m_consumeCount = value;
            }
        }

        /// <summary>
        /// 消费额（注：为减少会员结账时处理时间，该属性会更新为实际会员消费额 + 本地临时消费额）
        /// </summary>
        public decimal ConsumeAmount
        {
            get
            {
                return m_consumeAmount;
            }
            set
            {
                m_consumeAmount = value;
            }
        }

        /// <summary>
        /// 余额(转入金额-转出金额)
        /// </summary>
        public decimal RemainAmount
        {
            get
            {
                // Stored apart from DepositAmt, AllowanceAmt and Principal; no setter here
                // recalculates the others, so a change to one balance must be carried to the rest
                // by the caller.
                return m_remainAmount;
            }
            set
            {
                m_remainAmount = value;
            }
        }

        /// <summary>
        /// 占用资金
        /// </summary>
        public decimal BookUpAmount
        {
            get
            {
                return m_bookupAmount;
            }
            set
            {
                m_bookupAmount = value;
            }
        }

        /// <summary>
        /// 累计积分（注：为减少会员结账时处理时间，该属性会更新为实际会员积分见 + 本地临时积分）
        /// </summary>
        public int AccountScore
        {
            get
            {
                return m_accountScore;
            }
            set
            {
                m_accountScore = value;
            }
        }

        /// <summary>
        /// 剩余积分（注：为减少会员结账时处理时间，该属性会更新为实际会员剩余积分见 + 本地临时剩余积分）
        /// </summary>
        public int RemainScore
        {
            get
            {
                return m_remainScore;
            }
            set
            {
                m_remainScore = value;
            }
        }

        public List<BaseInfo.Coupon.MemberCoupon> CouponList
        {
            // The getter hands back the stored list itself, so adding or removing coupons through
            // it changes what CouponCount and GetCurrentUseCoupon report on their next read.
            get { return m_couponDatas; }
            set { m_couponDatas = value; }
        }

        /// <summary>
        /// 优惠券数量
        /// </summary>
        public int CouponCount => CouponList == null ? 0 : CouponList.Count;

        public List<BaseInfo.Coupon.MemberCoupon> GetCurrentUseCoupon
        {
            get
            {
                // Returns null, not an empty list, when there is no coupon list, so callers must
                // check for null before iterating.
                if (CouponList != null)
                {
                    // Keeps only coupons whose AuxState.Checked is "1" and builds a new list on
                    // each call. Of three coupons with one ticked, one is returned, and changing
                    // that new list does not touch CouponList.
                    return CouponList.Where(s => s.AuxState.Checked == "1").ToList();
                }
                return null;
            }
        }

        /// <summary>
        /// 到期日
        /// </summary>
        public string ExpireDate
        {
            get
            {
                return m_expireDate;
            }
            set
            {
                m_expireDate = value;
            }
        }

        /// <summary>
        /// 实际余额 
        /// </summary>
        public decimal DepositAmt
        {
            get
            {
                return m_depositAmt;
            }
            set
            {
                m_depositAmt = value;
            }
        }

        /// <summary>
        /// 实际外账余额
        /// </summary>
        public decimal AllowanceAmt
        {
            get
            {
                return m_allowanceAmt;
            }
            set
            {
                m_allowanceAmt = value;
            }
        }

        /// <summary>
        /// 实际本金 
        /// </summary>
        public decimal Principal
        {
            get
            {
                return m_principal;
            }
            set
            {
                m_principal = value;
            }
        }

        /// <summary>
        /// 单次消费信息
        /// </summary>
        public ConsumeInfoData CurrentConsumeInfoData
        {
            get
            {
                // The stored object is returned as is, so callers that change it are changing this
                // member's current purchase data.
                return m_currentConsumeInfo;
            }
            set
            {
                m_currentConsumeInfo = value;
            }
        }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public long UpdatorId
        {
            get
            {
                return m_updatorId;
            }
            set
            {
                m_updatorId = value;
            }
        }

        /// <summary>
        /// 输入的会员号加密串，可以服务端加密 
        /// </summary>
        public string HexMemberId
        {
            get
            {
                // Stored exactly as given, without checks or conversion; whether it matches
                // MemberId is up to the caller that fills both.
                return m_hexMemberId;
            }
            set
            {
                m_hexMemberId = value;
            }
        }

        /// <summary>
        /// 输入的新密码加密串，可以服务端加密 
        /// </summary>
        public string HexPassword
        {
            get
            {
                return m_hexPassword;
            }
            set
            {
                m_hexPassword = value;
            }
        }

        /// <summary>
        /// 输入的旧密码加密串，可以服务端加密 
        /// </summary>
        public string HexOldPassword
        {
            get
            {
                return m_hexOldPassword;
            }
            set
            {
                m_hexOldPassword = value;
            }
        }

        /// <summary>
        /// 是否验证密码成功
        /// </summary>
        public bool IsValidateSuccess
        {
            get
            {
                // Only a flag set by callers; nothing in this record runs a password check or sets
                // it on its own.
                return m_isValidateSuccess;
            }
            set
            {
                m_isValidateSuccess = value;
            }
        }

        /// <summary>
        /// 绑定的充值卡详细记录
        /// CardNo 是由POS单据编号+ "-" +单据归属的门店ID。比如20150725-0031-94245
        /// HexCardNo  是CardNo 加密后的信息。仅内部获取CardNo时，使用了加密算法，未对外公开！
        /// </summary>
        public StoredValue.StoredValueData RechargeData
        {
            // Holds the stored-value record linked to this member; assigning it replaces the
            // reference and copies no fields into the member's own balances.
            get { return m_rechargeData; }
            set { m_rechargeData = value; }
        }

        /// <summary>
        /// 是否免密，使用Json 忽略
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsNotUsePass
        {
            // JsonIgnore keeps this choice out of any JSON sent or saved, so it must be set again
            // on a deserialized copy.
            get { return m_isNotUsePass; }
            set { m_isNotUsePass = value; }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public int DialogResult
        {
            // Wraps the public m_dialogResult field, so writes through either one are seen by
            // both.
            get { return m_dialogResult; }
            set { m_dialogResult = value; }
        }

        /// <summary>
        /// 营销人员ID
        /// </summary>
        public long MarketerId
        {
            // Backed by m_marketingId; the field and the property carry different names for the
            // same value.
            get { return m_marketingId; }
            set { m_marketingId = value; }
        }
        /// <summary>
        /// 会员的首次充值
        /// </summary>
        public bool IsFirstRecharge { get; set; }
    }
}

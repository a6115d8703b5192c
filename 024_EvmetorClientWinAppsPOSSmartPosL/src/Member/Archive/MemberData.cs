using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive
{
    /// <summary>
    /// 会员档案数据类
    /// </summary>
    [Serializable]
    public class MemberData : BaseData
    {
        /// <summary>
        /// 会员类型Id
        /// </summary>
        private long m_memberTypeId;

        /// <summary>
        /// 会员类型Id
        /// </summary>
        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }

        /// <summary>
        /// 会员类型数据对象
        /// </summary>
        private MemberTypeData m_memberTypeData;

        /// <summary>
        /// 会员类型数据对象
        /// </summary>
        public MemberTypeData MemberTypeData
        {
            get { return m_memberTypeData; }
            set { m_memberTypeData = value; }
        }

        /// <summary>
        /// 会员Id
        /// </summary>
        private long m_memberId;

        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }

        /// <summary>
        /// 会员编号
        /// </summary>
        private string m_memberCode;

        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberCode
        {
            get { return m_memberCode; }
            set { m_memberCode = value; }
        }

        /// <summary>
        /// 会员姓名
        /// </summary>
        private string m_memberName;

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName
        {
            get { return m_memberName; }
            set { m_memberName = value; }
        }

        /// <summary>
        /// 会员手机
        /// </summary>
        private string m_phone;

        /// <summary>
        /// 会员手机
        /// </summary>
        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        private string m_cardNo;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }


        /// <summary>
        /// 会员密码
        /// </summary>
        private string m_password;

        /// <summary>
        /// 会员密码
        /// </summary>
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// 旧密码
        /// </summary>
        private string m_oldPassword;

        /// <summary>
        /// 旧密码
        /// </summary>
        public string OldPassword
        {
            get { return m_oldPassword; }
            set { m_oldPassword = value; }
        }

        /// <summary>
        /// 会员生日
        /// </summary>
        private string m_birthday;

        /// <summary>
        /// 会员生日
        /// </summary>
        public string Birthday
        {
            get { return m_birthday; }
            set { m_birthday = value; }
        }

        /// <summary>
        /// 会员性别
        /// </summary>
        private string m_sex = "0";

        /// <summary>
        /// 会员性别
        /// </summary>
        public string Sex
        {
            get { return m_sex; }
            set { m_sex = value; }
        }

        /// <summary>
        /// 会员email
        /// </summary>
        private string m_email;

        /// <summary>
        /// 会员Email
        /// </summary>
        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        /// <summary>
        /// 会员特征
        /// </summary>
        private string m_description;

        /// <summary>
        /// 会员特征
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// 会员备注
        /// </summary>
        private string m_memo;

        /// <summary>
        /// 会员备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// 会员状态
        /// </summary>
        private int m_stauts;

        /// <summary>
        /// 会员状态
        /// </summary>
        public int Stauts
        {
            get { return m_stauts; }
            set { m_stauts = value; }
        }

        /// <summary>
        /// 消费次数
        /// </summary>
        private int m_consumeCount;

        /// <summary>
        /// 消费次数
        /// </summary>
        public int ConsumeCount
        {
            get { return m_consumeCount; }
            set { m_consumeCount = value; }
        }

        /// <summary>
        /// 累计消费金额
        /// </summary>
        private decimal m_consumeAmount;

        /// <summary>
        /// 累计消费金额
        /// </summary>
        public decimal ConsumeAmount
        {
            get { return m_consumeAmount; }
            set { m_consumeAmount = value; }
        }

        /// <summary>
        /// 会员储值余额
        /// </summary>
        private decimal m_remainAmount;

        /// <summary>
        /// 会员储值余额
        /// </summary>
        public decimal RemainAmount
        {
            get { return m_remainAmount; }
            set { m_remainAmount = value; }
        }

        /// <summary>
        /// 会员已经累计积分
        /// </summary>
        private int m_accountScore;

        /// <summary>
        /// 会员已经累计积分
        /// </summary>
        public int AccountScore
        {
            get { return m_accountScore; }
            set { m_accountScore = value; }
        }

        /// <summary>
        /// 会员剩余积分
        /// </summary>
        private int m_remainScore;

        /// <summary>
        /// 会员剩余积分
        /// </summary>
        public int RemainScore
        {
            get { return m_remainScore; }
            set { m_remainScore = value; }
        }

        /// <summary>
        /// 会员当前消费信息
        /// </summary>
        private ConsumeInfoData m_currentConsumeInfo = new ConsumeInfoData();

        /// <summary>
        /// 会员当前消费信息
        /// </summary>
        public ConsumeInfoData CurrentConsumeInfoData
        {
            get { return m_currentConsumeInfo; }
            set { m_currentConsumeInfo = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        private long m_updatorId;

        /// <summary>
        /// 修改人
        /// </summary>
        public long UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        /// <summary>
        /// 会员标识id
        /// </summary>
        private string m_hexMemberId;
        /// <summary>
        /// 会员标识id
        /// </summary>
        public string HexMemberId
        {
            get { return m_hexMemberId; }
            set { m_hexMemberId = value; }
        }

        /// <summary>
        /// 密码uuid
        /// </summary>
        private string m_hexPassword;
        /// <summary>
        /// 密码uuid
        /// </summary>
        public string HexPassword
        {
            get { return m_hexPassword; }
            set { m_hexPassword = value; }
        }
        /// <summary>
        /// 旧密码uuid
        /// </summary>
        private string m_hexOldPassword;
        /// <summary>
        /// 旧密码uuid
        /// </summary>
        public string HexOldPassword
        {
            get { return m_hexOldPassword; }
            set { m_hexOldPassword = value; }
        }

        /// <summary>
        /// 是否通过读会员卡获取的信息
        /// </summary>
        private bool m_isValidateSuccess;
        /// <summary>
        /// 是否通过读会员卡获取的信息
        /// </summary>
        public bool IsValidateSuccess
        {
            get { return m_isValidateSuccess; }
            set { m_isValidateSuccess = value; }
        }
        /// <summary>
        /// 充值数据
        /// </summary>
        private StoredValueData m_rechargeData;
        /// <summary>
        /// 充值数据
        /// </summary>
        public StoredValueData RechargeData
        {
            get { return m_rechargeData; }
            set { m_rechargeData = value; }
        }
    }
}

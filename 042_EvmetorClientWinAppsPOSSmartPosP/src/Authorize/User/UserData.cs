/*
 * Holds one POS user: identity and passwords, role markers kept as strings, discount and exemption
 * limits, branch and client data, a lock marker and the GrantData permission mask. Each property
 * only stores and returns its field, without checks. GrantOption starts as a fresh GrantData, so a
 * new user holds only the ChangePrice permission, and its getter recreates the object if null was
 * assigned. Locked starts as the string 0, while the other string fields start as null.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User
{
    [Serializable]
    public class UserData : BaseData
    {
        #region Model
        private long m_userId;
        private string m_userCode;
        private string m_userName;
        /// <summary>
        /// Stored and returned as assigned; no hashing or comparison happens in this class.
        /// </summary>
        private string m_password;
        private string m_winpcpassword;
        //店员id
        private string m_employeeId;
        //连接的微信号 微信账号绑定远程字段
        public string BindAccount { get; set; }
        //是否收银员
        private string m_isCashier;
        //折扣额
        private decimal m_discountLimitAmount;
        //抹零额
        private decimal m_exemptLimitAmount;
        //抹零额仅限上班
        private decimal m_oddLimitAmount;
        /// <summary>
        /// Only stored here; adding to it and clearing it are left to callers.
        /// </summary>
        private decimal m_discountSumAmount;
        private string m_branchcode;
        private string m_tenantcode;
        private string m_branchname;
        private string m_clientcode;
        private string m_RsaModN;
        private string m_fullPlatformSecretKey;
        /// <summary>
        /// Starts as the string 0 rather than null, and any text can be assigned.
        /// </summary>
        private string m_locked = "0";
        /// <summary>
        /// This eager default gives each new user its own GrantData with Grant 1.
        /// </summary>
        private GrantData m_grantOption = new GrantData();
        public long UserId
        {
            set { m_userId = value; }
            get { return m_userId; }
        }
        public string UserCode
        {
            set { m_userCode = value; }
            get { return m_userCode; }
        }
        public string UserName
        {
            set { m_userName = value; }
            get { return m_userName; }
        }
        public string Password
        {
            set { m_password = value; }
            get { return m_password; }
        }
        public string WinPcPassword
        {
            set { m_winpcpassword = value; }
            get { return m_winpcpassword; }
        }
        public string EmployeeId
        {
            set { m_employeeId = value; }
            get { return m_employeeId; }
        }
        public string IsCashier
        {
            set { m_isCashier = value; }
            get { return m_isCashier; }
        }
        /// <summary>
        /// The decimal limits default to 0 and accept negative values, since the setters do not
        /// check them.
        /// </summary>
        public decimal DiscountLimitAmount
        {
            set { m_discountLimitAmount = value; }
            get { return m_discountLimitAmount; }
        }
        public decimal ExemptLimitAmount
        {
            set { m_exemptLimitAmount = value; }
            get { return m_exemptLimitAmount; }
        }
        /// <summary>
        /// 用户在上班状态下的抹零额,用于判断用户在上班状态下的抹零
        /// </summary>
        public decimal OddLimitAmount
        {
            get
            {
                return m_oddLimitAmount;
            }
            set
            {
                m_oddLimitAmount = value;
            }
        }

        /// <summary>
        /// 用户的每班次折扣总和
        /// </summary>
        public decimal DiscountSumAmount
        {
            get
            {
                return m_discountSumAmount;
            }

            set
            {
                m_discountSumAmount = value;
            }
        }
        public string BranchName
        {
            set { m_branchname = value; }
            get { return m_branchname; }
        }
        public string ClientCode
        {
            set { m_clientcode = value; }
            get { return m_clientcode; }
        }
        /// <summary>
        /// 账户锁定
        /// </summary>
        public string Locked
        {
            set { m_locked = value; }
            get { return m_locked; }
        }

        /// <summary>
        /// 权限默认设置
        /// </summary>
        public GrantData GrantOption
        {
            set
            {
                m_grantOption = value;
            }
            
            get
            {
                // Recreated when null was assigned, so GrantOption never returns null, and the
                // replacement again has Grant 1.
                if (m_grantOption == null)
                {
                    m_grantOption = new GrantData();
                }
                return m_grantOption;
            }
        }

        /// <summary>
        /// 是否使用折扣方案
        /// </summary>
        public string IsUseDiscountScheme { get; set; }

        /// <summary>
        /// 是否是服务员
        /// </summary>
        public string IsWaiter { get; set; }

        /// <summary>
        /// 是否是营销员
        /// </summary>
        public string IsMarketer { get; set; }

        /// <summary>
        /// 是否是售卡员
        /// </summary>
        public string IsSaleter { get; set; }


        /// <summary>
        /// 版本号
        /// </summary>
        public long Revision { get; set; }

        /// <summary>
        /// 密匙
        /// </summary>
        public string RsaModN
        {
            get
            {
                return m_RsaModN;
            }

            set
            {
                m_RsaModN = value;
            }
        }
        #endregion Model
    }
}

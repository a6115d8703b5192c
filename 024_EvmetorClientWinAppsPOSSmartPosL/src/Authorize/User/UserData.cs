/*
 * Holds one user's local-mode profile: numeric id, code, name, password, employee number, cashier
 * flag, discount amounts, branch and client codes, a lock flag and a grant-option object. Every
 * property except GrantOption reads and writes its backing field directly, with no validation or
 * conversion. Yes/no values such as IsCashier and Locked are kept as strings, so callers must
 * compare text. GrantOption is the one property that builds a value on demand.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [System.Serializable]
    public class UserData : BaseData
    {
        /// <summary>
        /// Stays 0 until a caller assigns it, since nothing in the constructor or the setters fills
        /// it.
        /// </summary>
        private long m_userId;
        private string m_userCode;
        private string m_userName;
        private string m_password;
        private string m_employeeId;
        /// <summary>
        /// String flag that starts null, unlike m_locked, so a user whose cashier status was never
        /// set reads as null rather than "0".
        /// </summary>
        private string m_isCashier;
        /// <summary>
        /// Both discount amounts are decimals that default to 0, and nothing here checks that
        /// DiscountSumAmount is at least DiscountLimitAmount.
        /// </summary>
        private decimal m_discountLimitAmount;
        private decimal m_discountSumAmount;
        private string m_branchcode;
        private string m_tenantcode;
        private string m_branchname;
        private string m_clientcode;
        /// <summary>
        /// Created eagerly so that a freshly built UserData already has grant options before anyone
        /// assigns them.
        /// </summary>
        private GrantData m_grantOption = new GrantData();
        /// <summary>
        /// Starts as the string "0" rather than null, so Locked has a defined value on a new
        /// instance.
        /// </summary>
        private string m_locked="0";

        public UserData()
        {
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }
        
        /// <summary>
        /// 用户代号
        /// </summary>
        public string UserCode
        {
            get { return m_userCode; }
            set { m_userCode = value; }
        }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// 员工编号
        /// </summary>
        public string EmployeeId
        {
            get { return m_employeeId; }
            set { m_employeeId = value; }
        }

        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier
        {
            get { return m_isCashier; }
            set { m_isCashier = value; }
        }

        /// <summary>
        /// 系统折扣
        /// </summary>
        public decimal DiscountLimitAmount
        {
            get { return m_discountLimitAmount; }
            set { m_discountLimitAmount = value; }
        }

        /// <summary>
        /// 折扣最大金额
        /// </summary>
        public decimal DiscountSumAmount
        {
            get { return m_discountSumAmount; }
            set { m_discountSumAmount = value; }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string Branchcode
        {
            get { return m_branchcode; }
            set { m_branchcode = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName
        {
            get { return m_branchname; }
            set { m_branchname = value; }
        }

        /// <summary>
        /// 客户端编号
        /// </summary>
        public string ClientCode
        {
            get { return m_clientcode; }
            set { m_clientcode = value; }
        }

        /// <summary>
        /// 锁定状态
        /// </summary>
        public string Locked
        {
            get { return m_locked; }
            set { m_locked = value; }
        }

        /// <summary>
        /// 授权选项
        /// </summary>
        public GrantData GrantOption
        {
            get
            {
                // A caller may assign null through the setter. The getter then stores a new empty
                // GrantData and returns that same instance on every later read, so GrantOption
                // never returns null.
                if (m_grantOption == null)
                {
                    m_grantOption = new GrantData();
                }
                return m_grantOption;
            }
            // Null is accepted here, but the getter replaces it on the next read, so a null
            // assignment works as a reset to an empty GrantData.
            set { m_grantOption = value; }
        }
    }
}

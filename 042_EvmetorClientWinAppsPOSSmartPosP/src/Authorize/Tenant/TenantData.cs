/*
 * Holds one tenant's id, region code, host name, validity strings, passport url and two switches
 * as plain properties with no checks. The validity dates are kept as strings and are not parsed
 * here. A new instance prints no tenant info until IsPrintTenantInfo is set and starts with
 * UnionPayStatus 1, while the other members start at 0 or null.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Tenant
{
    /// <summary>
    /// Table_Tenant
    /// 租户表
    /// </summary>
    public class TenantData
    {
        #region Model
        private int m_tenantId;
        private string m_tenantCode;
        private string m_hostName;
        /// <summary>
        /// Raw text, so comparing it as a date needs parsing first, because string order need not
        /// match date order.
        /// </summary>
        private string m_validDate;
        private string m_CloudvalidDate;
        private string m_passportUrl;

        private bool m_IsPrintTenantInfo;
        /// <summary>
        /// Starts at 1 rather than 0, and no meaning for any status number is defined in this
        /// class.
        /// </summary>
        private int m_UnionPayStatus = 1;

        public int TenantId
        {
            set { m_tenantId = value; }
            get { return m_tenantId; }
        }
        /// <summary>
        /// 省市区代码
        /// </summary>
        public string TenantCode
        {
            set { m_tenantCode = value; }
            get { return m_tenantCode; }
        }
        public string HostName
        {
            set { m_hostName = value; }
            get { return m_hostName; }
        }
        public string ValidDate
        {
            set { m_validDate = value; }
            get { return m_validDate; }
        }
        /// <summary>
        /// 云服务的有效期
        /// </summary>
        public string CloudValidDate
        {
            set { m_CloudvalidDate = value; }
            get { return m_CloudvalidDate; }
        }
        public string PassportUrl
        {
            set { m_passportUrl = value; }
            get { return m_passportUrl; }
        }



        /// <summary>
        /// 是否打印营业信息单
        /// </summary>
        public bool IsPrintTenantInfo
        {
            get
            {
                return m_IsPrintTenantInfo;
            }

            set
            {
                m_IsPrintTenantInfo = value;
            }
        }
        /// <summary>
        /// 银联开通状态
        /// </summary>
        public int UnionPayStatus
        {
            get
            {
                return m_UnionPayStatus;
            }

            set
            {
                m_UnionPayStatus = value;
            }
        }

        #endregion Model

    }
}

/*
 * Plain holder for a tenant's id, code, host name and valid date. No property validates input, so
 * unset strings stay null and TenantId stays 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.Tenant {
    public class TenantData {
        private int m_tenantId;
        private string m_tenantCode;
        private string m_hostName;
        private string m_validDate;

        public TenantData() {
        }

        public int TenantId {
            get {
                return m_tenantId;
            }
            set {
                m_tenantId = value;
            }
        }

        public string TenantCode {
            get {
                return m_tenantCode;
            }
            set {
                m_tenantCode = value;
            }
        }


        public string HostName {
            get {
                return m_hostName;
            }
            set {
                m_hostName = value;
            }
        }

        /// <summary>
        /// Kept as text; nothing here parses or compares it, so its format is whatever the code
        /// that sets it writes.
        /// </summary>
        public string ValidDate
        {
            get
            {
                return m_validDate;
            }
            set
            {
                m_validDate = value;
            }
        }
    }
}

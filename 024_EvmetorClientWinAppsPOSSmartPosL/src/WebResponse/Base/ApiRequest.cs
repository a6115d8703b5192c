/*
 * Holds the common fields sent with a web API request: app name, PKV, tenant id and code, session
 * key and app version. ShakehandsRequest extends it with a user code. All members are plain string
 * or long properties with no checks.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse.Base
{
    using System.Runtime.CompilerServices;

    public class ApiRequest
    {
        private string m_appname;
        private string m_pkv;
        /// <summary>
        /// TenantId (a long, default 0) and TenantCode are separate fields, so nothing stops them
        /// from describing different tenants.
        /// </summary>
        private long m_tenantid;
        private string m_tenantcode;
        private string m_sessionkey;
        private string m_appversion;

        public string AppName
        {
            get { return this.m_appname; }
            set { this.m_appname = value; }
        }

        public string PKV
        {
            get { return this.m_pkv; }
            set { this.m_pkv = value; }
        }

        public long TenantId
        {
            get { return this.m_tenantid; }
            set { this.m_tenantid = value; }
        }

        public string TenantCode
        {
            get { return this.m_tenantcode; }
            set { this.m_tenantcode = value; }
        }

        public string SessionKey
        {
            get { return this.m_sessionkey; }
            set { this.m_sessionkey = value; }
        }

        public string AppVersion
        {
            get { return this.m_appversion; }
            set { this.m_appversion = value; }
        }
    }
}

/*
 * Common request fields: app name, PKV, tenant id and code, session key and app version. Each is a
 * plain get/set over a private field with no checks, and ShakehandsRequest extends the class.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse.Base
{
    public class ApiRequest
    {
        private string m_appname;
        /// <summary>
        /// 应用名称
        /// </summary>
        public string AppName
        {
            set { this.m_appname = value; }
            get { return this.m_appname; }
        }
        private string m_pkv;
        public string PKV
        {
            set { this.m_pkv = value; }
            get { return this.m_pkv; }
        }
        /// <summary>
        /// TenantId is an Int64 that stays 0 until set, while the string fields stay null.
        /// </summary>
        private Int64 m_tenantid;
        /// <summary>
        /// 商户ID
        /// </summary>
        public Int64 TenantId
        {
            set { this.m_tenantid = value; }
            get { return this.m_tenantid; }
        }
        private string m_tenantcode;
        /// <summary>
        /// 商户编码
        /// </summary>
        public string TenantCode
        {
            set { this.m_tenantcode = value; }
            get { return this.m_tenantcode; }
        }
        private string m_sessionkey;
        /// <summary>
        /// 小二出账的SessionKey
        /// </summary>
        public string SessionKey
        {
            set { this.m_sessionkey = value; }
            get { return this.m_sessionkey; }
        }
        private string m_appversion;
        public string AppVersion
        {
            get { return this.m_appversion; }
            set { this.m_appversion = value; }
        }
    }
}

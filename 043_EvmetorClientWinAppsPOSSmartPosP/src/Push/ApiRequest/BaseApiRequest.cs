/*
 * Holds the identity and routing fields that the request types here inherit: four evmetor values,
 * the tenant and branch ids and a list string. Each value sits in a private backing field behind a
 * plain get/set property with no checks. Unset strings stay null and unset numbers stay zero.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest
{
    public class BaseApiRequest
    {
        private long m_evmetor_mno;
        private long m_evmetor_sno;
        private string m_evmetor_tno;
        private string m_evmetor_uuid;
        private long m_tenantid;
        private long m_branchid;
        private string m_list;

        public BaseApiRequest()
        {
        }

        /// <summary>
        /// Newtonsoft.Json skips this property when it writes JSON and leaves it untouched when it
        /// reads JSON, so it only holds a value set in code.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long evmetor_mno
        {
            set { this.m_evmetor_mno = value; }
            get { return this.m_evmetor_mno; }
        }
        /// <summary>
        /// Left out of the JSON like evmetor_mno; only evmetor_tno and evmetor_uuid of the four
        /// evmetor fields are serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long evmetor_sno
        {
            set { this.m_evmetor_sno = value; }
            get { return this.m_evmetor_sno; }
        }
        public string evmetor_tno
        {
            set { this.m_evmetor_tno = value; }
            get { return this.m_evmetor_tno; }
        }
        public string evmetor_uuid
        {
            set { this.m_evmetor_uuid = value; }
            get { return this.m_evmetor_uuid; }
        }
        /// <summary>
        /// Both ids are written to JSON and read back from it, and each is 0 until assigned.
        /// </summary>
        public long tenantid
        {
            set { this.m_tenantid = value; }
            get { return this.m_tenantid; }
        }
        public long branchid
        {
            set { this.m_branchid = value; }
            get { return this.m_branchid; }
        }

        /// <summary>
        /// The JSON key follows the property name mlist, not the field name m_list.
        /// </summary>
        public string mlist
        {
            set { this.m_list = value; }
            get { return this.m_list; }
        }
    }
}

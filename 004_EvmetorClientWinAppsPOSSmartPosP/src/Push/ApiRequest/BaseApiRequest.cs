/*
 * Base class for the request types that derive from it, holding the identifier, tenant, branch and
 * data values they share. Each property only reads and writes its own private field, with no
 * checks or defaults. When serialized with Newtonsoft.Json, evmetor_mno and evmetor_sno are left
 * out by JsonIgnore. The remaining properties are written under their property names, so the data
 * string appears as mlist rather than as its field name.
 */
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest
{
    public class BaseApiRequest
    {
        public BaseApiRequest() { }

        private long m_evmetor_mno;

        private long m_evmetor_sno;

        private string m_evmetor_tno;

        private string m_evmetor_uuid;

        private long m_tenantid;

        private long m_branchid;

        /// <summary>
        /// Backs mlist; the JSON key comes from the property name, not from this field name.
        /// </summary>
        private string m_list;

        /// <summary>
        /// 品牌名称
        /// </summary>
        [JsonIgnore]
        public long evmetor_mno
        {
            get { return m_evmetor_mno; }
            set { m_evmetor_mno = value; }
        }

        /// <summary>
        /// 门店编码
        /// </summary>
        [JsonIgnore]
        public long evmetor_sno
        {
            get { return m_evmetor_sno; }
            set { m_evmetor_sno = value; }
        }

        /// <summary>
        /// 统一消息编码,用于识别是否同一条消息，App做为客户端需要无条件透传该值服务端；
        /// </summary>
        public string evmetor_tno
        {
            get { return m_evmetor_tno; }
            set { m_evmetor_tno = value; }
        }

        /// <summary>
        /// 设备标识
        /// </summary>
        public string evmetor_uuid
        {
            get { return m_evmetor_uuid; }
            set { m_evmetor_uuid = value; }
        }

        /// <summary>
        /// Unlike evmetor_mno and evmetor_sno, tenantid and branchid are serialized, and they go
        /// out as 0 when never set.
        /// </summary>
        public long tenantid
        {
            get { return m_tenantid; }
            set { m_tenantid = value; }
        }

        public long branchid
        {
            get { return m_branchid; }
            set { m_branchid = value; }
        }

        /// <summary>
        /// 数据
        /// </summary>
        public string mlist
        {
            get { return m_list; }
            set { m_list = value; }
        }
    }
}

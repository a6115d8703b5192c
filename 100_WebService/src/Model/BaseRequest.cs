/*
 * Common request envelope holding a client code, an untyped query payload, the client IP and port,
 * and a request GUID, each kept in a private field behind a plain get/set.
 */
namespace WebService.Model
{
    /// <summary>
    /// 基类请求
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// String fields start as string.Empty, so they read non-null until a caller assigns null.
        /// </summary>
        private string m_clientCode = string.Empty;
        public string ClientCode
        {
            set { m_clientCode = value; }
            get { return m_clientCode; }
        }

        /// <summary>
        /// No initializer: reads null until set, and as an object it must be cast by whoever reads
        /// it.
        /// </summary>
        private object m_queryData;
        public object QueryData
        {
            set { m_queryData = value; }
            get { return m_queryData; }
        }

        private string m_clientIP = string.Empty;
        public string ClientIP
        {
            set { m_clientIP = value; }
            get { return m_clientIP; }
        }

        /// <summary>
        /// Used whenever the sender leaves ClientPort unset.
        /// </summary>
        private int m_clientPort = 9500;
        public int ClientPort
        {
            set { m_clientPort = value; }
            get { return m_clientPort; }
        }

        private string m_requestGuid = string.Empty;
        public string RequestGuid
        {
            set { m_requestGuid = value; }
            get { return m_requestGuid; }
        }
    }
}

/*
 * Reply envelope that AddServer serializes: Status stays -1 unless it is set, ErrMessage starts
 * empty, and Data holds the handler's result.
 */
namespace RabbitQMClient
{
    public class BaseRpcResponse
    {
        int m_status = -1;
        string m_errMessage = string.Empty;
        object m_data;
        public int Status { get { return m_status; } set { m_status = value; } }
        public string ErrMessage { get { return m_errMessage; } set { m_errMessage = value; } }
        public object Data { get { return m_data; } set { m_data = value; } }

    }
}

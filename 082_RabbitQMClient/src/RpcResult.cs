/*
 * Result returned by a BaseRpcPushProxy method; AddServer copies its ErrMessage (empty by default)
 * and its Data into the reply.
 */
namespace RabbitQMClient
{
    public class RpcResult<T>
    {

        T m_data;
        string m_errMessage = string.Empty;
        public string ErrMessage { get { return m_errMessage; } set { m_errMessage = value; } }
        public T Data { get { return m_data; } set { m_data = value; } }
    }
}

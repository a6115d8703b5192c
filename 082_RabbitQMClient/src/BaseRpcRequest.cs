/*
 * Holds a QueryType and an untyped payload for an RPC query; they default to QueryType.None (0)
 * and null.
 */
namespace RabbitQMClient
{
    public class BaseRpcRequest
    {
        QueryType m_queryType;
        object m_queryData;
        public QueryType QueryType { get { return m_queryType; } set { m_queryType = value; } }
        public object QueryData { get { return m_queryData; } set { m_queryData = value; } }
    }
}

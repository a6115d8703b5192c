/*
 * Generic result holder with typed data, an untyped Tag, and an error key and message. Both the
 * error key and the message start as empty strings rather than null.
 */
namespace RabbitQMClient
{
    public class SQLResult<T>
    {
        object m_tag;
        string m_errKey = string.Empty;
        string m_errMessage = string.Empty;
        T m_data;
        public object Tag { get { return m_tag; } set { m_tag = value; } }
        public string ErrKey { get { return m_errKey; } set { m_errKey = value; } }
        public string ErrMessage { get { return m_errMessage; } set { m_errMessage = value; } }
        public T Data { get { return m_data; } set { m_data = value; } }
    }
}

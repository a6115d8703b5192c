/*
 * Carries a serializable query description: a caller name, an untyped proxy and query object, a
 * method name and a search-field string. Every property reads and writes its own backing field
 * with no validation, and each starts null until set.
 */
using System;

namespace Microsoft.Common.DataSource
{
    [Serializable]
    public class DataSourceQuery
    {
        private string m_caller;
        private Object m_proxy;
        private Object m_query;
        private string method;
        private string m_searchFields;

        public DataSourceQuery() { }

        public string Caller
        {
            set { m_caller = value; }
            get { return m_caller; }
        }

        public Object Proxy
        {
            set { m_proxy = value; }
            get { return m_proxy; }
        }

        public Object Query
        {
            set { m_query = value; }
            get { return m_query; }
        }

        public string Method
        {
            set { method = value; }
            get { return method; }
        }

        public string SearchFields
        {
            set { m_searchFields = value; }
            get { return m_searchFields; }
        }
    }
}

/*
 * Holds a serializable pair: a string naming the kind of data and an untyped payload. Both are
 * plain get/set fields with no checks and start null.
 */
using System;

namespace Microsoft.Common.DataSource
{
    [Serializable]
    public class DataSourceData
    {
        private string m_type;
        private Object m_data;

        public DataSourceData() { }

        //数据的类型   list 列表数据 object 单个数据 |||表名||
        public string Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        //数据部分
        public Object Data
        {
            set { m_data = value; }
            get { return m_data; }
        }
    }
}

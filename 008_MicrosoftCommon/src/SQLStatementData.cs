using System.Collections.Generic;
using System.Data.Common;

namespace Microsoft.Common
{
    /// <summary>
    /// 一条待执行的SQL语句及其参数
    /// </summary>
    public class SQLStatementData
    {
        /// <summary>
        /// SQL语句
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public List<DbParameter> Parameters { get; set; } = new List<DbParameter>();
    }

    /// <summary>
    /// 查询过滤条件（不含WHERE关键字）及其参数
    /// </summary>
    public class SQLFilterData
    {
        /// <summary>
        /// 过滤条件
        /// </summary>
        public string Where { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public List<DbParameter> Parameters { get; set; } = new List<DbParameter>();
    }
}

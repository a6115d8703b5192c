using System.Data.Common;

namespace Microsoft.Common
{
    /// <summary>
    /// SQL文本的扩展：在连接上执行查询
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 执行查询语句
        /// </summary>
        public static SQLData Select(this string _sqlStr, DbConnection _conn)
        {
            return ComEntityBase.Select(_sqlStr, _conn);
        }

        /// <summary>
        /// 文本非空
        /// </summary>
        public static bool HasValue(this string _value)
        {
            return !string.IsNullOrEmpty(_value);
        }

        /// <summary>
        /// 文本为空
        /// </summary>
        public static bool NoHasValue(this string _value)
        {
            return string.IsNullOrEmpty(_value);
        }
    }
}

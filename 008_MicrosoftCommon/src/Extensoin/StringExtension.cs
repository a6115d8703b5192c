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
        /// 有值（不为null或空串）
        /// </summary>
        public static bool HasValue(this string _s)
        {
            return !string.IsNullOrEmpty(_s);
        }

        /// <summary>
        /// 没有值（null或空串）
        /// </summary>
        public static bool NoHasValue(this string _s)
        {
            return string.IsNullOrEmpty(_s);
        }

        /// <summary>
        /// 为空（null或空串）
        /// </summary>
        public static bool IsEmpty(this string _s)
        {
            return string.IsNullOrEmpty(_s);
        }
    }
}

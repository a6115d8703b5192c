/*
 * Carries one statement for the list overload of SQLiteHelper.ExecuteSql. CommandText runs inside
 * the shared transaction, and SqlParam, when not null, supplies the parameters bound for that
 * statement only. CommandText starts as the empty string and SqlParam as null.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace Evmetor.Client.WinApps.POS.Common.SQLite
{
    /// <summary>
    /// 带事物处理的数据库批量执行增删改SQL语句的类的List<SQLiteTranParm>参数构造类
    /// </summary>
    public class SQLiteTranParm
    {
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        private string _commandText = string.Empty;
        /// <summary>
        /// 带参数执行SQL语句的参数列表
        /// </summary>
        private List<SQLiteParameter> _sqlParam;
        /// <summary>
        /// 执行SQL语句，属性类型
        /// </summary>
        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }
        /// <summary>
        /// 带参数执行SQL语句,属性
        /// </summary>
        public List<SQLiteParameter> SqlParam
        {
            get { return _sqlParam; }
            set { _sqlParam = value; }
        }
    }
}

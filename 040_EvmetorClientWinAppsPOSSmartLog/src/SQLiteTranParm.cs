/*
 * Bundles one SQL statement with its parameter list for the batch ExecuteSql overload, which runs
 * the items in list order inside one transaction; CommandText starts empty and SqlParam may stay
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Evmetor.Client.WinApps.POS.SmartLog
{
    /// <summary>
    /// 本地sql参数结构（用于本地事务操作）
    /// </summary>
    class SQLiteTranParm
    {
        /// <summary>
        /// 执行sql语句
        /// </summary>
        public string CommandText { get => _commandText; set => _commandText = value; }

        /// <summary>
        /// 执行sql参数列表
        /// </summary>
        public List<SQLiteParameter> SqlParam { get => _sqlParam; set => _sqlParam = value; }

        string _commandText = string.Empty;
        List<SQLiteParameter> _sqlParam;
    }

}

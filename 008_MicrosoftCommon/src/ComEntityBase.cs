/*
 * Static data-access helpers that run SQL against SQL Server, Oracle, OLE DB, SQLite or PostgreSQL
 * connections. GetDbType reads the connection's runtime type, and that choice decides which
 * provider's adapter, command, command builder and parameter classes are used. Most public
 * overloads fill in null or default arguments and forward to one core method per operation. Each
 * core method takes a connection, a transaction or both; a supplied transaction's Connection
 * replaces the connection. Methods that open a closed connection remember it in a flag and close
 * only what they opened. The tree helpers read parent and child rows, renumber code, level and
 * sort columns in memory, then write them back through Update, SaveCustomTable or SaveTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;

namespace Microsoft.Common {
    /// <summary>
    /// 数据操作类 VER：4.0
    /// </summary>
    public class ComEntityBase {
        /// <summary>
        /// 异常信息
        /// </summary>
        public static string m_errMessage = "\r\n============= error message =============" +
                                            "\r\n* error file   : Microsoft.Common.dll" +
                                            "\r\n* error method : ComEntity.{0}" +
                                            "\r\n* SQL command  : {1}" +
                                            "\r\n* error message: {2}" +
                                            "\r\n====================================";

        #region 数据库操作：查询、修改

        #region 表操作

        #region GetTableStruct
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, DbConnection _conn)
        {
            // Passing '*' as the table field list with a null as-list makes ConvertDtListToAsList
            // return '*' unchanged, so the zero-row query reads every column of the table together
            // with its key.
            return GetTableStruct(_dbTableName, "*", null, _conn, null);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, string _dbFieldList, DbConnection _conn)
        {
            // The caller's list goes into the as-list slot behind '*'. ConvertDtListToAsList then
            // returns it as the SELECT list word for word, so 'Id,Name' reads just those two
            // columns. An empty or null list falls back to '*'.
            return GetTableStruct(_dbTableName, "*", _dbFieldList, _conn, null);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn)
        {
            // Both lists go through ConvertDtListToAsList. Only table fields that appear in the
            // as-list survive, each aliased back to its table-side name, so the resulting
            // DataTable uses the caller's column names.
            return GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _conn, null);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, DbTransaction _trans)
        {
            // No connection is passed: the core method takes the transaction's Connection and runs
            // the zero-row query inside that transaction. A command on a connection with a pending
            // transaction has to carry that transaction.
            return GetTableStruct(_dbTableName, "*", null, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, string _dbFieldList, DbTransaction _trans)
        {
            // Same '*'-plus-as-list trick as the connection overload: the given field list becomes
            // the SELECT list, but it is read inside the transaction.
            return GetTableStruct(_dbTableName, "*", _dbFieldList, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, string _dtFieldList, string _asFieldList, DbTransaction _trans)
        {
            return GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, DbConnection _conn, DbTransaction _trans)
        {
            // When both are supplied the transaction wins. The core method overwrites the
            // connection with the transaction's own, so passing a different connection here has no
            // effect.
            return GetTableStruct(_dbTableName, "*", null, _conn, _trans);
        }
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataTable GetTableStruct(string _dbTableName, string _dbFieldList, DbConnection _conn, DbTransaction _trans)
        {
            // The field list again rides in the as-list slot, so it is used as the select list
            // unchanged, or '*' when it is empty.
            return GetTableStruct(_dbTableName, "*", _dbFieldList, _conn, _trans);
        }
        #endregion

        #region CreateRow
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, DbConnection _conn)
        {
            DataTable dt = GetTableStruct(_dbTableName, _conn);
            // NewRow returns a detached row that carries the table's columns, defaults and primary
            // key. It is neither added to dt nor written to the database until the caller inserts
            // or saves it.
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dbFieldList, DbConnection _conn)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dbFieldList, _conn);
            // The row has only the listed columns, because the schema came from a SELECT of just
            // those fields; Insert later builds its column list from exactly these columns.
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _conn);
            // With an as-list, the row's columns carry the table-side names, while Insert and
            // Update translate them back to database names through the same kind of list.
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _trans);
            // The schema is read through the transaction's connection, so the table can be one
            // created earlier in the same uncommitted transaction.
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dbFieldList, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dbFieldList, _trans);
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dtFieldList, string _asFieldList, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _trans);
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, DbConnection _conn, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _conn, _trans);
            // The transaction, when given, replaces the connection for the schema query; the new
            // row itself is detached either way.
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dtFieldList, DbConnection _conn, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dtFieldList, _conn, _trans);
            return dt.NewRow();
        }
        /// <summary>
        /// 创建一个空行
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DataRow CreateRow(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn, DbTransaction _trans)
        {
            DataTable dt = GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _conn, _trans);
            // Every CreateRow overload ends in the five-argument GetTableStruct, so the row's
            // schema and key always come from a zero-row AddWithKey query.
            return dt.NewRow();
        }
        #endregion

        #region GetRow
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _filter, DbConnection _conn)
        {
            // The '*' and null defaults select every column. The filter is pasted directly after
            // WHERE, so it must be a complete SQL condition such as 'Id = 5'; an empty filter
            // leaves 'where ' with nothing after it.
            return GetRow(_dbTableName, "*", null, _filter, _conn, null);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dbFieldList, string _filter, DbConnection _conn)
        {
            // The field list takes the as-list slot behind '*', so it becomes the SELECT list
            // exactly as given.
            return GetRow(_dbTableName, "*", _dbFieldList, _filter, _conn, null);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dtFieldList, string _asFieldList, string _filter, DbConnection _conn)
        {
            // The table list and the as-list are combined through ConvertDtListToAsList, so the
            // returned row uses the table-side column names.
            return GetRow(_dbTableName, _dtFieldList, _asFieldList, _filter, _conn, null);
        }

        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_filter">条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _filter, DbTransaction _trans)
        {
            // Reads through the transaction's connection, so uncommitted changes made earlier in
            // the same transaction are visible to the query.
            return GetRow(_dbTableName, "*", null, _filter, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dbFieldList, string _filter, DbTransaction _trans)
        {
            return GetRow(_dbTableName, "*", _dbFieldList, _filter, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dtFieldList, string _asFieldList, string _filter, DbTransaction _trans)
        {
            return GetRow(_dbTableName, _dtFieldList, _asFieldList, _filter, null, _trans);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _filter, DbConnection _conn, DbTransaction _trans)
        {
            // A supplied transaction replaces the connection inside the core method.
            return GetRow(_dbTableName, "*", null, _filter, _conn, _trans);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表（为空默认为*）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dbFieldList, string _filter, DbConnection _conn, DbTransaction _trans)
        {
            return GetRow(_dbTableName, "*", _dbFieldList, _filter, _conn, _trans);
        }
        /// <summary>
        /// 获得指定数据表某行的数据记录
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_filter">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>若查询到记录，则返回存放该行记录的存取对象；否则返回null</returns>
        public static DataRow GetRow(string _dbTableName, string _dtFieldList, string _asFieldList, string _filter, DbConnection _conn, DbTransaction _trans)
        {
            // Builds 'SELECT list FROM table where filter'. With table fields 'Name' and as-list
            // 'user_name name' the list becomes 'user_name AS Name', so the returned row's column
            // keeps the table-side name.
            string dbFields = ConvertDtListToAsList(_dtFieldList, _asFieldList);
            // The DataTable is named after the database table, so the returned row's
            // Table.TableName can serve directly as the target of a later Update or Insert.
            System.Data.DataTable dt = new DataTable(_dbTableName);
            string strSql = string.Format("SELECT {0} FROM {1} where {2}", dbFields, _dbTableName, _filter);

            if (_trans != null)
            {
                // The adapter has to run on the transaction's own connection; a command on a
                // connection with a pending local transaction must also carry that transaction.
                _conn = _trans.Connection;
            }

            DbDataAdapter objAdapter = null;

            // This switch matches CreateDataAdapter. GetDbType reports any connection it does not
            // recognise as OLEDB, so such a connection reaches the OleDb adapter.
            switch (GetDbType(_conn))
            {
                case "SQL":
                    objAdapter = new SqlDataAdapter(strSql, _conn as SqlConnection);
                    break;
                case "Oracle":
                    objAdapter = new System.Data.OracleClient.OracleDataAdapter(strSql, _conn as System.Data.OracleClient.OracleConnection);
                    break;
                case "OLEDB":
                    objAdapter = new OleDbDataAdapter(strSql, _conn as OleDbConnection);
                    break;
                case "SQLite":
                    objAdapter = new System.Data.SQLite.SQLiteDataAdapter(strSql, _conn as System.Data.SQLite.SQLiteConnection);
                    break;
                case "Npgsql":
                    objAdapter = new Npgsql.NpgsqlDataAdapter(strSql, _conn as Npgsql.NpgsqlConnection);
                    break;
            }

            // The mapping renames the provider's default result 'Table' to the database table
            // name. AddWithKey loads the primary key and constraints into dt, and the timeout is
            // 600 seconds.
            objAdapter.TableMappings.Add("Table", _dbTableName);
            objAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
            objAdapter.SelectCommand.CommandTimeout = 600;

            if (_trans != null)
            {
                // The adapter constructors take only the SQL text and the connection, so the
                // transaction is attached to the SelectCommand afterwards.
                objAdapter.SelectCommand.Transaction = _trans;
            }

            try
            {
                // Fill opens a closed connection for the call and returns it to its previous
                // state, so this method needs no Open or Close of its own.
                objAdapter.Fill(dt);
            }
            catch (Exception e)
            {
                // The failure is rethrown with m_errMessage, whose three slots take the method
                // name, the SQL text and the provider's message.
                throw new Exception(string.Format(m_errMessage, "GetRow()", strSql, e.Message));
            }

            // No match gives null. If the filter matches several rows, only the first is returned
            // and the others are dropped with the table.
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            return dt.Rows[0];
        }
        #endregion

        #region Select
        /// <summary>
        /// Without an explicit flag, reads add key information (AddWithKey), so the filled table
        /// carries the primary key that GetWhereByPrimary and the command builders depend on.
        /// </summary>
        public static SQLData Select(string _sqlStr, DbConnection _conn)
        {
            return Select(_sqlStr, _conn, true);
        }

        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn)
        {
            // Parameters are copied per provider inside the core Select, so the caller's list can
            // be reused for other commands afterwards.
            return Select(_sqlStr, _parameters, _conn, true);
        }

        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            // Key information is on by default here as well; the transaction's connection is used
            // when one is given.
            return Select(_sqlStr, _parameters, _conn, _trans, true);
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, bool _isAddKey)
        {
            // Forwards with no parameters, no transaction and no fill name, so the core derives
            // the DataTable name from the word that follows ' from ' in the SQL.
            return Select(_sqlStr, null, _conn, null, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName, bool _isAddKey)
        {
            // An explicit fill name skips the derivation from the SQL, which helps when the query
            // has no ' from ' or begins with a subquery.
            return Select(_sqlStr, null, _conn, null, _fillTableName, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans, bool _isAddKey)
        {
            // No connection: CreateReadDataAdapter takes the transaction's Connection, and the
            // core neither opens nor closes anything.
            return Select(_sqlStr, null, null, _trans, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName, bool _isAddKey)
        {
            return Select(_sqlStr, null, null, _trans, _fillTableName, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, bool _isAddKey)
        {
            return Select(_sqlStr, null, _conn, _trans, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName, bool _isAddKey)
        {
            return Select(_sqlStr, null, _conn, _trans, _fillTableName, _isAddKey);
        }
        /// <summary>
        /// 读取多表数据
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_conn"></param>
        /// <param name="_tableNames"></param>        
        /// <param name="_isAddKey"></param>
        /// <returns></returns>
        public static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames, bool _isAddWithKey)
        {
            // SelectTables has no transaction overload; it always works on the given connection.
            return SelectTables(_sqlStr, null, _conn, _tableNames, _isAddWithKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, bool _isAddKey)
        {
            // Passes a null transaction and a null fill name, so the DataTable name is taken from
            // the SQL.
            return Select(_sqlStr, _parameters, _conn, null, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, string _fillTableName, bool _isAddKey)
        {
            return Select(_sqlStr, _parameters, _conn, null, _fillTableName, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbTransaction _trans, bool _isAddKey)
        {
            return Select(_sqlStr, _parameters, null, _trans, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName, bool _isAddKey)
        {
            return Select(_sqlStr, _parameters, null, _trans, _fillTableName, _isAddKey);
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, bool _isAddKey)
        {
            // Forwards with an empty fill name, so the table name is derived from the SQL.
            return Select(_sqlStr, _parameters, _conn, _trans, null, _isAddKey);
        }
        /// <summary>
        /// 读取数据（带主键信息）
        /// </summary>
        protected static SQLData ReadSelect(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            // Always asks for key information, so the filled table can later be written back
            // through builder commands or GetWhereByPrimary.
            return Select(_sqlStr, _parameters, _conn, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">指定填充表名</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData Select(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName, bool _isAddWithKey)
        {
            // Only Table is set on the returned SQLData; a read failure is thrown, not stored in
            // the result.
            SQLData excuteData = new SQLData();

            if (_fillTableName == null || _fillTableName == "")
            {
                // The name is the first word after ' from ': 'select a from Orders o where x=1'
                // gives 'Orders'. Matching uses the lowercased SQL, but the name keeps its
                // original case. Without ' from ', IndexOf returns -1 and the substring starts at
                // index 5.
                _fillTableName = _sqlStr.Substring(_sqlStr.ToLower().IndexOf(" from ") + 6).Trim().Split(' ')[0];
            }

            // isTrans is true unless this call opens the connection, and only then does finally
            // close it. With a transaction nothing is opened, and _conn may be null because
            // CreateReadDataAdapter takes the transaction's connection.
            bool isTrans = true;
            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }
            }

            DbDataAdapter objAdapter = CreateReadDataAdapter(_sqlStr, _conn, _trans, _fillTableName, _isAddWithKey);

            // The parameters are re-created for the adapter's provider instead of being added
            // directly, so the caller's list stays usable. A null list adds nothing.
            CopyParameters(objAdapter.SelectCommand, _parameters);

            try
            {
                // A leading '@' is dropped from the DataTable name, so '@tmp' becomes 'tmp'. The
                // adapter's table mapping was already set with the unstripped name.
                if (_fillTableName.Substring(0, 1) == "@")
                {
                    _fillTableName = _fillTableName.Substring(1, _fillTableName.Length - 1);
                }

                DataTable dt = new DataTable(_fillTableName);
                objAdapter.SelectCommand.CommandTimeout = 600;
                // Filling a DataTable directly uses that table, whose name is the stripped fill
                // name. The result is handed back in SQLData.Table.
                objAdapter.Fill(dt);
                excuteData.Table = dt;
            }
            catch (Exception e)
            {
                // Wraps any failure with m_errMessage, carrying the SQL text; only the message
                // text of the original exception goes along.
                throw new System.Exception(string.Format(m_errMessage, "Select()", _sqlStr, e.Message));
            }
            finally
            {
                // Closes the connection only if it was opened above; a caller's open connection or
                // transaction stays as it was.
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        /// <summary>
        /// 读取多表数据
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_tableNames">指定表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns>ExcuteDataValue.Value表示返回的值,.ErrMessage为出错信息</returns>
        public static SQLData SelectTables(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, string _tableNames, bool _isAddKey)
        {
            // Unlike Select, this overload takes no transaction. It opens a closed connection and
            // closes it again only in that case.
            SQLData excuteData = new SQLData();

            bool isTrans = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isTrans = false;
            }

            // The multi-table adapter sets no table mapping, so Fill names the result sets Table,
            // Table1, Table2 and so on before they are renamed below.
            DbDataAdapter objAdapter = CreateTablesReadDataAdapter(_sqlStr, _conn, _isAddKey);

            CopyParameters(objAdapter.SelectCommand, _parameters);

            try
            {
                DataSet dt = new DataSet();
                objAdapter.SelectCommand.CommandTimeout = 600;
                objAdapter.Fill(dt);
                // Names are applied by position: with 'Orders,Lines' the first result set becomes
                // Orders and the second Lines. The list needs at least as many names as there are
                // result sets, since strTables[i] is indexed directly; extra names are ignored.
                if (!string.IsNullOrEmpty(_tableNames))
                {
                    string[] strTables = _tableNames.Split(',');
                    for (int i = 0; i < dt.Tables.Count; i++)
                    {
                        dt.Tables[i].TableName = strTables[i];
                    }
                }
                // The filled DataSet is returned in SQLData.DataSet; Table is not set by this
                // method.
                excuteData.DataSet = dt;
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "SelectTables()", _sqlStr, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        #endregion

        #region Update

        #region Update
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _where, DbConnection _conn)
        {
            // A null as-list writes every column of the row under its own name, with _where as the
            // condition.
            return Update(_row, null, _where, _conn, null);
        }
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _asFieldList, string _where, DbConnection _conn)
        {
            // The as-list maps DataTable columns to database columns for the SET list.
            return Update(_row, _asFieldList, _where, _conn, null);
        }
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _where, DbTransaction _trans)
        {
            // Connection null: the core takes the transaction's connection, and the UPDATE runs
            // inside that transaction.
            return Update(_row, null, _where, null, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _asFieldList, string _where, DbTransaction _trans)
        {
            return Update(_row, _asFieldList, _where, null, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // A given transaction is attached to the command, but the connection argument is used
            // as passed when it is not null.
            return Update(_row, null, _where, _conn, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据
        /// </summary>
        /// <param name="_row">要修改的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Update(DataRow _row, string _asFieldList, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // With only a transaction passed, its connection is used, so _trans must then be
            // non-null.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }

            string dbType = GetDbType(_conn);

            StringBuilder insertValueField = new StringBuilder("");

            // ConvertRowToAsList yields one entry per column of the row, either a plain 'Qty' or
            // 'user_name AS Name' when the as-list maps that column.
            string[] fieldList = ConvertRowToAsList(_row, _asFieldList).Split(',');

            ArrayList paras = new ArrayList();

            for (int i = 0; i < fieldList.Length; i++)
            {
                // Splitting on spaces makes the first token the database column and the last the
                // DataTable column. 'user_name AS Name' gives dbField 'user_name' and dtField
                // 'Name'; a plain 'Qty' gives 'Qty' for both.
                string[] item = fieldList[i].Trim().Split(' ');
                string dbField = item[0].Trim();
                string dtField = item[item.Length - 1];

                DataColumn col = _row.Table.Columns[dtField];
                // AutoIncrement columns are left out of the SET list, so an identity column is
                // never written. Every other column is written, changed or not.
                if (!col.AutoIncrement)
                {
                    string strParaName = null;

                    // The parameter name follows the DataTable column name, with ':' for Oracle
                    // and '@' for the others, so column Name becomes '@Name' whatever its database
                    // name is.
                    if (dbType == "Oracle")
                    {
                        strParaName = ":" + col.ColumnName;
                    }
                    else
                    {
                        strParaName = "@" + col.ColumnName;
                    }

                    // CreateParameter gets the column's CLR type name, which turns byte[] columns
                    // into binary parameters.
                    DbParameter objPara = CreateParameter(dbType, col.DataType.Name, strParaName, _row[dtField]);
                    paras.Add(objPara);
                    // PostgreSQL gets bare column names; the other providers get square brackets,
                    // as in ',[user_name]=@Name'. Each piece starts with a comma that Substring(1)
                    // removes later.
                    if (dbType == "Npgsql")
                    {
                        insertValueField = insertValueField.Append("," + dbField + "=" + strParaName);
                    }
                    else
                    {
                        insertValueField = insertValueField.Append(",[" + dbField + "]=" + strParaName);
                    }
                }
            }

            string strSql = null;
            // An empty or null _where drops the WHERE clause, so the statement sets these values
            // on every row of the table.
            if (_where != null && _where != "")
            {
                // The target is the row's Table.TableName, for example 'UPDATE Orders SET
                // [Qty]=@Qty WHERE Id=5'. At least one column must be non-AutoIncrement, because
                // Substring(1) of an empty list throws.
                strSql = string.Format("UPDATE {0} SET {1} WHERE {2} ", _row.Table.TableName, insertValueField.ToString().Substring(1), _where);
            }
            else
            {
                strSql = string.Format("UPDATE {0} SET {1} ", _row.Table.TableName, insertValueField.ToString().Substring(1));
            }

            // The command is created before the connection is opened; building a command does not
            // need an open connection.
            DbCommand cmd = CreateCommand(strSql, _conn, _trans);

            // The parameters were built in the same order as the SET pieces, one per
            // non-AutoIncrement column.
            for (int i = 0; i < paras.Count; i++)
            {
                cmd.Parameters.Add(paras[i]);
            }
            SQLData excuteData = new SQLData();

            bool isTrans = true;

            try
            {
                // The Open call sits inside try, so a failure to open is also reported through
                // m_errMessage with the SQL text.
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }

                // Value holds the number of affected rows; 0 means the WHERE matched nothing.
                excuteData.Value = Convert.ToInt32(cmd.ExecuteNonQuery());
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "Update()", strSql, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        #endregion

        #region UpdateTreeRow
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRow<S>(DataRow _row, string _where, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // The folder, check, icon and status columns are passed as null to the core, along
            // with a null as-list.
            return UpdateTreeRow<S>(_row, _where, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRow<S>(DataRow _row, string _where, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // The as-list is forwarded, with null for the optional display columns.
            return UpdateTreeRow<S>(_row, _where, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRow<S>(DataRow _row, string _where, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Forwards every display column and a null as-list.
            return UpdateTreeRow<S>(_row, _where, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRow<S>(DataRow _row, string _where, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // The row is written first, so the renumbering query below sees this row's stored sort
            // value along with its siblings.
            Update(_row, _where, _trans);

            if (!string.IsNullOrEmpty(_sortCN))
            {
                // Runs only when a sort column is named. The row's siblings, found through its
                // current parent value, are reloaded and renumbered 100, 200, 300 in their
                // existing sort order; _parentCN must be a column of the row.
                RefreshTreeChildNodeIdx(_row[_parentCN].ToString(), _row.Table.TableName, _primaryCN, _parentCN, _sortCN, _refreshWhere, _trans);
            }

            // The conversion works on the in-memory row, so the result shows the values the caller
            // set, not the sort value that the renumbering just wrote to the database.
            return Table.ConvertRowToTreeRow<S>(_row, _typeCN, _primaryCN, _textCN, _parentCN, _tipCN, _sortCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, true);
        }

        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRowNoParent<S>(DataRow _row, string _where, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Forwards with a null as-list and null display columns; _refreshWhere becomes the
            // flat renumbering condition.
            return UpdateTreeRowNoParent<S>(_row, _where, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRowNoParent<S>(DataRow _row, string _where, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return UpdateTreeRowNoParent<S>(_row, _where, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRowNoParent<S>(DataRow _row, string _where, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return UpdateTreeRowNoParent<S>(_row, _where, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans);
        }
        /// <summary>
        /// 修改数据表一行数据到TreeRow
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_where">修改条件</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData UpdateTreeRowNoParent<S>(DataRow _row, string _where, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Writes the row within the transaction before any renumbering.
            Update(_row, _where, _trans);

            if (!string.IsNullOrEmpty(_sortCN))
            {
                // With no parent column, the rows chosen by _refreshWhere are renumbered as one
                // flat list. _refreshWhere must be a non-empty condition because it is pasted
                // straight after WHERE.
                RefreshTreeChildNodeIdx(_row.Table.TableName, _primaryCN, _sortCN, _refreshWhere, _trans);
            }

            // The parent column slot is passed as null to the tree conversion.
            return Table.ConvertRowToTreeRow<S>(_row, _typeCN, _primaryCN, _textCN, null, _tipCN, _sortCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, true);
        }
        #endregion

        #endregion

        #region Delete

        #region Delete
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, DbConnection _conn)
        {
            // No condition: the core issues a DELETE with no WHERE clause, which empties the
            // table.
            return Delete(_tableName, null, _conn, null);
        }
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, string _where, DbConnection _conn)
        {
            // _where is pasted after WHERE as written; quote any text values in it yourself, for
            // example with QuoteString.
            return Delete(_tableName, _where, _conn, null);
        }
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, DbTransaction _trans)
        {
            // Without a condition and through the transaction, every row of the table is deleted
            // inside that transaction.
            return Delete(_tableName, null, null, _trans);
        }
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, string _where, DbTransaction _trans)
        {
            return Delete(_tableName, _where, null, _trans);
        }
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, DbConnection _conn, DbTransaction _trans)
        {
            return Delete(_tableName, null, _conn, _trans);
        }
        /// <summary>
        /// 删除数据表记录
        /// </summary>
        /// <param name="_tableName">删除记录的数据库表名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        public static SQLData Delete(string _tableName, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // An empty or null _where deletes every row of the table.
            string strSql = null;
            if (_where != null && _where != "")
            {
                strSql = string.Format("DELETE FROM {0} WHERE {1}", _tableName, _where);
            }
            else
            {
                strSql = string.Format("DELETE FROM {0}", _tableName);
            }

            // A null connection means the transaction must be given; its connection is used.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }

            DbCommand cmd = CreateCommand(strSql, _conn, _trans);

            SQLData excuteData = new SQLData();

            bool isTrans = true;

            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }

                // Value is the affected-row count, passed through ToString and back to int.
                excuteData.Value = Convert.ToInt32(cmd.ExecuteNonQuery().ToString());
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "Delete()", strSql, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        #endregion

        #region DeleteOnCache
        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        public static DataTable DeleteOnCache(string _tableName, string _where, DbConnection _conn)
        {
            // Forwards with no transaction. The rows are only marked deleted in memory.
            return DeleteOnCache(_tableName, _where, _conn, null);
        }
        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_trans">数据库连接事物</param>
        public static DataTable DeleteOnCache(string _tableName, string _where, DbTransaction _trans)
        {
            return DeleteOnCache(_tableName, _where, null, _trans);
        }
        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        public static DataTable DeleteOnCache(string _tableName, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // Reads every column of the matching rows through ComEntitySQL.Select. _where is
            // required, as it follows WHERE directly.
            DataTable dt = ComEntitySQL.Select(string.Format("select * from {0} where {1}", _tableName, _where), _conn, _trans).Table;

            // Nothing is deleted in the database here. Each row is marked Deleted, and the table
            // is returned so that the caller can push the deletions through an adapter Update,
            // such as SaveTable.
            foreach (DataRow row in dt.Rows)
            {
                row.Delete();
            }

            return dt;
        }
        #endregion

        #region DeleteTreeNode
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbConnection _conn)
        {
            // No extra condition and no transaction: the whole subtree under _primaryValue is
            // deleted on the given connection.
            return DeleteTreeNode(_tableName, _primaryColName, _parentColName, _primaryValue, null, _conn, null);
        }
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_trans">数据库连接事物</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbTransaction _trans)
        {
            return DeleteTreeNode(_tableName, _primaryColName, _parentColName, _primaryValue, null, null, _trans);
        }
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbConnection _conn, DbTransaction _trans)
        {
            // The transaction, when given, replaces the connection inside the core method.
            return DeleteTreeNode(_tableName, _primaryColName, _parentColName, _primaryValue, null, _conn, _trans);
        }
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">删除条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn)
        {
            // The extra condition is applied both while collecting descendant ids and in the
            // DELETE itself.
            return DeleteTreeNode(_tableName, _primaryColName, _parentColName, _primaryValue, _where, _conn, null);
        }
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">删除条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_trans">数据库连接事物</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbTransaction _trans)
        {
            return DeleteTreeNode(_tableName, _primaryColName, _parentColName, _primaryValue, _where, null, _trans);
        }
        /// <summary>
        /// 删除树型结构数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">删除条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        public static SQLData DeleteTreeNode(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // A closed connection is opened only when there is no transaction. With a transaction
            // its connection is used and left open.
            bool isTrans = true;
            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }
            }
            else
            {
                _conn = _trans.Connection;
            }

            string dbType = GetDbType(_conn);
            // A single parameter carries the node's key: ':primaryValue' on Oracle,
            // '@primaryValue' elsewhere.
            string strParaName = (dbType == "Oracle" ? ":" : "@") + "primaryValue";

            string delWhere = null;
            // Collects the descendants' keys, already quoted when the key is a string, such as
            // '7,8' or "'a','b'". A null or empty result means only the node itself is matched.
            string strIDList = GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, _where, _conn, _trans, false);
            if (strIDList != null && strIDList != "")
            {
                // With ids '7,8' the condition reads 'ParentId in ( 7,8) or Id=@primaryValue'. It
                // matches rows whose parent is in the list, plus the node itself.
                delWhere = _parentColName + " in ( " + strIDList + ") or " + _primaryColName + "=" + strParaName;
            }
            else
            {
                delWhere = _primaryColName + "=" + strParaName;
            }

            // A caller condition is put in front with ' and ', for example 'DELETE FROM T WHERE
            // Kind=1 and ParentId in ( 7,8) or Id=@primaryValue'.
            string strWhere = !string.IsNullOrEmpty(_where) ? _where + " and " : "";
            string strSql = string.Format("DELETE FROM {0} WHERE {1}{2}", _tableName, strWhere, delWhere);

            DbCommand cmd = CreateCommand(strSql, _conn, _trans);
            // The parameter type comes from the runtime type of _primaryValue, so _primaryValue
            // must not be null.
            cmd.Parameters.Add(CreateParameter(dbType, _primaryValue.GetType().Name, strParaName, _primaryValue));

            SQLData excuteData = new SQLData();
            try
            {
                // No Open here: the connection was opened at the top when needed, or belongs to
                // the transaction.
                excuteData.Value = Convert.ToInt32(cmd.ExecuteNonQuery().ToString());
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "DeleteTreeNode()", strSql, e.Message));
            }
            finally
            {
                // Closes the connection only if this call opened it at the top.
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        #endregion

        #endregion

        #region 复合操作

        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowa<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Passes a null append command, so Insert runs a plain ExecuteNonQuery, and null for
            // the optional display columns.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowa<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Same as the previous overload, with the as-list mapping the row's columns to
            // database columns.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRow<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Forwards every display column with a null as-list and no append command.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRow<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, null);
        }

        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // No parent column: the rows matched by _refreshWhere are renumbered as one flat list
            // after the insert.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, null);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, null);
        }
        #endregion

        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        public static SQLData SaveCustomTable(DataTable _dt, DbConnection _conn, string _insertAppendCommand)
        {
            // No as-list and no transaction: the core begins and commits its own transaction on
            // the given connection.
            return SaveCustomTable(_dt, null, _conn, null, _insertAppendCommand);
        }
        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_asFieldsList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        public static SQLData SaveCustomTable(DataTable _dt, string _asFieldsList, DbConnection _conn, string _insertAppendCommand)
        {
            // The as-list is used for both the insert column list and the update SET list.
            return SaveCustomTable(_dt, _asFieldsList, _conn, null, _insertAppendCommand);
        }
        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        public static SQLData SaveCustomTable(DataTable _dt, DbTransaction _trans, string _insertAppendCommand)
        {
            // Uses the caller's transaction. The core does not commit it, so the caller commits or
            // rolls back.
            return SaveCustomTable(_dt, null, null, _trans, _insertAppendCommand);
        }
        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_asFieldsList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        public static SQLData SaveCustomTable(DataTable _dt, string _asFieldsList, DbTransaction _trans, string _insertAppendCommand)
        {
            return SaveCustomTable(_dt, _asFieldsList, null, _trans, _insertAppendCommand);
        }
        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_conn">数据连接</param>        
        /// <param name="_trans">数据库连接事物</param>        
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        public static SQLData SaveCustomTable(DataTable _dt, DbConnection _conn, DbTransaction _trans, string _insertAppendCommand)
        {
            // When a transaction is given, the connection argument is not used for the statements.
            return SaveCustomTable(_dt, null, _conn, _trans, _insertAppendCommand);
        }
        /// <summary>
        /// 保存自定义的DataTable
        /// </summary>
        /// <param name="_dt">被保存的表数据</param>
        /// <param name="_asFieldsList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据连接</param>        
        /// <param name="_trans">数据库连接事物</param>        
        /// <param name="_insertAppendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        public static SQLData SaveCustomTable(DataTable _dt, string _asFieldsList, DbConnection _conn, DbTransaction _trans, string _insertAppendCommand)
        {
            SQLData excuteData = new SQLData();

            // isTrans becomes true only when the caller's connection was already open; a closed
            // connection is opened here and closed in finally. When no transaction is supplied, a
            // new one is begun on the connection either way.
            bool isTrans = false;
            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                }
                else
                {
                    isTrans = true;
                }

                _trans = _conn.BeginTransaction();
            }

            try
            {
                foreach (DataRow row in _dt.Rows)
                {
                    // RowError doubles as the action tag and is compared case-insensitively:
                    // 'insert', 'update' or 'delete'. Rows with any other text, including the
                    // empty default, are skipped.
                    switch (row.RowError.ToLower())
                    {
                        case "insert":
                            // Insert and Update get only the transaction and take its connection,
                            // so all the per-row statements run inside one transaction.
                            excuteData = Insert(row, _asFieldsList, null, _trans, _insertAppendCommand);
                            break;
                        case "update":
                            // The WHERE comes from the row's primary-key values, original version
                            // first. The table therefore needs a PrimaryKey, such as one loaded by
                            // an AddWithKey read.
                            excuteData = Update(row, _asFieldsList, GetWhereByPrimary(row), null, _trans);
                            break;
                        case "delete":
                            // Deletes name the DataTable's own TableName and use only the key
                            // columns of this row.
                            excuteData = Delete(_dt.TableName, GetWhereByPrimary(row), null, _trans);
                            break;
                    }
                }

                // _conn is non-null only when this method began the transaction, so it commits
                // only its own. A caller's transaction is left for the caller to commit.
                if (_conn != null)
                {
                    _trans.Commit();
                }
            }
            catch (Exception e)
            {
                // Rethrows with just the original message text.
                throw new Exception(e.Message);
            }
            finally
            {
                // Closes the connection only if it was closed on entry and opened above.
                if (_conn != null && !isTrans)
                {
                    _conn.Close();
                }
            }

            // excuteData is overwritten for each row, so it holds the result of the last row
            // processed. An empty table, or one with no tagged rows, returns a fresh SQLData.
            return excuteData;
        }

        #region UpdateTreeNodeAssistInfo
        /// <summary>
        /// 自动更新树型表节点。级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_codeLength">每层编码长度</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_assistList">附属信息列表</param>
        /// <param name="_conn">数据库连接</param>
        public static void UpdateTreeNodeAssistInfo(string _tableName, string _primaryColName, string _parentColName, string _codeColName, string _levelColName, object _primaryValue, object _rootValue, int _codeLength, string _filter, List<TreeTableAssistInfo> _assistList, DbConnection _conn)
        {
            // Forwards with no transaction, so the core opens a closed connection and closes it
            // again at the end.
            UpdateTreeNodeAssistInfo(_tableName, _primaryColName, _parentColName, _codeColName, _levelColName, _primaryValue, _rootValue, _codeLength, _filter, _assistList, _conn, null);
        }
        /// <summary>
        /// 自动更新树型表节点。级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_codeLength">每层编码长度</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_assistList">附属信息列表</param>
        /// <param name="_trans">数据事务处理</param>
        public static void UpdateTreeNodeAssistInfo(string _tableName, string _primaryColName, string _parentColName, string _codeColName, string _levelColName, object _primaryValue, object _rootValue, int _codeLength, string _filter, List<TreeTableAssistInfo> _assistList, DbTransaction _trans)
        {
            // Forwards with no connection; the whole update runs inside the caller's transaction.
            UpdateTreeNodeAssistInfo(_tableName, _primaryColName, _parentColName, _codeColName, _levelColName, _primaryValue, _rootValue, _codeLength, _filter, _assistList, null, _trans);
        }
        /// <summary>
        /// 自动更新树型表节点。级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_codeLength">每层编码长度</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_assistList">附属信息列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据事务处理</param>
        private static void UpdateTreeNodeAssistInfo(string _tableName, string _primaryColName, string _parentColName, string _codeColName, string _levelColName, object _primaryValue, object _rootValue, int _codeLength, string _filter, List<TreeTableAssistInfo> _assistList, DbConnection _conn, DbTransaction _trans)
        {
            // connBegined is false only when this call opens the connection. With a transaction
            // nothing is opened or closed here.
            bool connBegined = true;

            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    connBegined = false;
                }
            }

            try
            {
                // htColTable only removes duplicate column names from the extra select list; its
                // values are unused.
                Hashtable htColTable = new Hashtable();
                string strAppendFieldList = "";

                if (_assistList != null)
                {
                    foreach (TreeTableAssistInfo info in _assistList)
                    {
                        // Each assist rule adds its target column, and each Join rule also adds
                        // its source column, once each. A rule writing FullName from Name adds
                        // ',FullName,Name'.
                        if (!htColTable.ContainsKey(info.DesColumn))
                        {
                            strAppendFieldList = strAppendFieldList + "," + info.DesColumn;
                            htColTable.Add(info.DesColumn, null);
                        }

                        if (info.ValueType == TreeTableValueType.Join && !htColTable.ContainsKey(info.Value))
                        {
                            strAppendFieldList = strAppendFieldList + "," + info.Value;
                            htColTable.Add(info.Value, null);
                        }
                    }
                }

                // The select list holds the primary, parent and code columns, the level column
                // when one is named, then the assist columns, for example
                // 'Id,ParentId,Code,Lvl,FullName,Name'.
                string strSelFields = string.Format("{0},{1},{2}", _primaryColName, _parentColName, _codeColName);
                if (!string.IsNullOrEmpty(_levelColName))
                {
                    strSelFields = strSelFields + "," + _levelColName;
                }
                if (!string.IsNullOrEmpty(strAppendFieldList))
                {
                    strSelFields += strAppendFieldList;
                }

                string strSql = string.Format("select {0} from {1}", strSelFields, _tableName);

                // The filter narrows the rows the subtree is built from; rows outside it are
                // neither read nor updated.
                if (!string.IsNullOrEmpty(_filter))
                {
                    strSql = strSql + " where " + _filter;
                }

                // Loads all filtered rows with key information and keeps those that SelectByNodeId
                // returns for the start node with include-self set. The key is needed because the
                // rows are saved later by primary key.
                DataTable dtSrc = SelectByNodeId(_primaryValue, strSql, _primaryColName, _parentColName, _levelColName, _conn, _trans, true, true);

                // No rows, for instance when the start node is filtered out, means there is
                // nothing to update. The finally block still closes a connection opened here.
                if (dtSrc.Rows.Count == 0)
                {
                    return;
                }

                // The first returned row is treated as the start node. Its code is settled first,
                // and each descendant's code is then built from its parent's.
                DataRow parentRow = dtSrc.Rows[0];

                // First branch: the start node has a parent, that parent is not the root value,
                // and the node has no code yet, so its code continues its parent's numbering.
                // Every other case, including a node that already holds a code, takes the else
                // branch.
                if (!IsEmpty(parentRow[_parentColName]) && parentRow[_parentColName].ToString().Trim() != _rootValue.ToString() && IsEmpty(parentRow[_codeColName]))
                {
                    // Looks the start node's parent up by trimmed key; rtrim lets keys padded in
                    // fixed-width columns match the quoted id.
                    strSql = string.Format("select {0} from {1} where {2}", strSelFields, _tableName, "rtrim(" + _primaryColName + ")=" + QuoteString(parentRow[_parentColName].ToString()));
                    DataTable dt = Select(strSql, _conn, _trans, true).Table;
                    if (dt.Rows.Count > 0)
                    {
                        DataRow grandfatherRow = dt.Rows[0];
                        // gCode is the parent's trimmed code, or empty when it has none, and
                        // becomes the prefix of the new code.
                        string gCode = !IsEmpty(grandfatherRow[_codeColName]) ? grandfatherRow[_codeColName].ToString().Trim() : "";

                        // Finds the largest code among the parent's existing children, so that the
                        // new code continues after them.
                        strSql = string.Format("select max({0}) from {1} where rtrim({2})={3}", _codeColName, _tableName, _parentColName, QuoteString(dt.Rows[0][_primaryColName].ToString()));
                        DataTable dtPriCode = Select(strSql, _conn, _trans, true).Table;
                        string strPriCode = null;

                        if (dtPriCode.Rows.Count > 0 && dtPriCode.Rows[0][0] != DBNull.Value && dtPriCode.Rows[0][0].ToString() != "")
                        {
                            // Takes this level's segment after the parent prefix and adds one.
                            // With gCode '01', code length 2 and max '0103', the segment '03'
                            // becomes 4, which is passed with the length to Tool.ConvertToCode.
                            // The max code must hold a numeric segment at that position.
                            strPriCode = dtPriCode.Rows[0][0].ToString().Substring(gCode.Length, _codeLength);
                            int t = int.Parse(strPriCode) + 1;
                            strPriCode = Tool.ConvertToCode(t.ToString(), _codeLength);
                        }
                        else
                        {
                            // With no existing child code the level starts from '0', formatted to
                            // the code length.
                            strPriCode = Tool.ConvertToCode("0", _codeLength);
                        }

                        // The start node's code becomes the parent prefix plus the level segment,
                        // and its level is one more than the parent's.
                        parentRow[_codeColName] = gCode + strPriCode;
                        if (_levelColName != null)
                        {
                            // The parent's level is parsed with int.Parse, so it must be a
                            // non-empty integer whenever a level column is used.
                            parentRow[_levelColName] = int.Parse(grandfatherRow[_levelColName].ToString()) + 1;
                        }

                        if (_assistList != null)
                        {
                            foreach (TreeTableAssistInfo info in _assistList)
                            {
                                switch (info.ValueType)
                                {
                                    case TreeTableValueType.Constant:
                                        parentRow[info.DesColumn] = info.Value;
                                        break;
                                    case TreeTableValueType.Join:
                                        // Join rules here combine the parent's and the start
                                        // node's source values with the rule's Tag between them,
                                        // e.g. 'Head' + '/' + 'Team'. If either value is DBNull
                                        // the target is left unchanged.
                                        if (grandfatherRow[info.Value] != DBNull.Value && parentRow[info.Value] != DBNull.Value)
                                        {
                                            parentRow[info.DesColumn] = grandfatherRow[info.Value].ToString() + info.Tag + parentRow[info.Value].ToString();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Else branch: the start node is treated as top-level, and its code continues
                    // the top-level sequence.
                    if (_rootValue != null)
                    {
                        // The max is taken over rows whose parent is null or equals the trimmed
                        // root value, or matches the other fixed parent values written into the
                        // query.
                        strSql = string.Format("select max({0}) from {1} where {2} is null or rtrim({2}) ={3} or {2}='00000000-0000-0000-0000-000000000000'", _codeColName, _tableName, _parentColName, QuoteString(_rootValue.ToString()));
                    }
                    else
                    {
                        strSql = string.Format("select max({0}) from {1} where {2} is null or {2}='00000000-0000-0000-0000-000000000000' or {2}=''", _codeColName, _tableName, _parentColName);
                    }

                    DataTable dt = Select(strSql, _conn, _trans, true).Table;

                    // With no existing top-level code the node gets '0', formatted to the code
                    // length.
                    if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value || dt.Rows[0][0].ToString() == null || dt.Rows[0][0].ToString() == "")
                    {
                        parentRow[_codeColName] = Tool.ConvertToCode("0", _codeLength);
                    }
                    else
                    {
                        int i;
                        object objValue = parentRow[_codeColName];
                        // A node that already has a code keeps its number: code '3' is parsed to 3
                        // and reformatted. Only a node without a code takes max plus one, so a max
                        // of '07' gives 8.
                        if (objValue != DBNull.Value && objValue.ToString() != null && objValue.ToString() != "")
                        {
                            i = int.Parse(objValue.ToString());
                        }
                        else
                        {
                            i = int.Parse(dt.Rows[0][0].ToString()) + 1;
                        }

                        parentRow[_codeColName] = Tool.ConvertToCode(i.ToString(), _codeLength);
                    }

                    if (_levelColName != null)
                    {
                        // Top-level nodes get level 0, and their children get 1 in the loop below.
                        parentRow[_levelColName] = 0;
                    }

                    if (_assistList != null)
                    {
                        foreach (TreeTableAssistInfo info in _assistList)
                        {
                            switch (info.ValueType)
                            {
                                case TreeTableValueType.Constant:
                                    parentRow[info.DesColumn] = info.Value;
                                    break;
                                case TreeTableValueType.Join:
                                    // A top-level Join target copies the node's own source value
                                    // as text, with no prefix and no Tag.
                                    parentRow[info.DesColumn] = parentRow[info.Value].ToString();
                                    break;
                            }
                        }
                    }
                }

                // Builds the node list for the subtree. The loop starts at index 1, so the first
                // entry gets no code from this loop.
                List<TreeNodeEx> nodeList = Tree.GetChildNodeList(dtSrc.DefaultView, _primaryColName, _parentColName, _primaryValue);

                for (int i = 1; i < nodeList.Count; i++)
                {
                    TreeNodeEx node = nodeList[i];

                    // Entries without a parent node are skipped. For the others the node's row is
                    // in Tag and its parent's row in Parent.Tag.
                    if (node.Parent != null)
                    {
                        DataRow childRow = node.Tag as DataRow;
                        DataRow parentNodeRow = node.Parent.Tag as DataRow;

                        string strNewChildCode = null;

                        // A child's code is its parent's trimmed code plus the parent's Pointer
                        // formatted to the code length; a DBNull parent code, or the other value
                        // tested here, gives the segment alone. A child picks up a changed parent
                        // code only if the parent was handled earlier in the list.
                        if (parentNodeRow[_codeColName] != DBNull.Value && parentNodeRow[_codeColName].ToString() != "00000000-0000-0000-0000-000000000000")
                        {
                            string strSuperCode = parentNodeRow[_codeColName].ToString().Trim();
                            strNewChildCode = strSuperCode + Tool.ConvertToCode(node.Parent.Pointer.ToString(), _codeLength);
                        }
                        else
                        {
                            strNewChildCode = Tool.ConvertToCode(node.Parent.Pointer.ToString(), _codeLength);
                        }

                        childRow[_codeColName] = strNewChildCode;

                        if (_levelColName != null)
                        {
                            string strSuperLevel = parentNodeRow[_levelColName].ToString();
                            // The child's level is the parent's level plus one. An empty parent
                            // level counts as 0, so the child gets 1.
                            childRow[_levelColName] = int.Parse(string.IsNullOrEmpty(strSuperLevel) ? "0" : strSuperLevel) + 1;
                        }

                        // Pointer is raised after use, so the next sibling gets the next number;
                        // siblings get 1, 2, 3 if Pointer starts at 1.
                        node.Parent.Pointer++;

                        if (_assistList != null)
                        {
                            foreach (TreeTableAssistInfo info in _assistList)
                            {
                                switch (info.ValueType)
                                {
                                    case TreeTableValueType.Constant:
                                        childRow[info.DesColumn] = info.Value;
                                        break;
                                    case TreeTableValueType.Join:
                                        // A child's Join target extends the parent's built target:
                                        // 'Head/Team' + Tag '/' + child 'Ops' gives
                                        // 'Head/Team/Ops'. It is skipped when either side is
                                        // DBNull.
                                        if (parentNodeRow[info.DesColumn] != DBNull.Value && childRow[info.Value] != DBNull.Value)
                                        {
                                            childRow[info.DesColumn] = parentNodeRow[info.DesColumn].ToString() + info.Tag + childRow[info.Value].ToString();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }

                // Every row of the subtree is tagged 'update', so SaveCustomTable writes each one,
                // changed or not, keyed by its primary key.
                foreach (DataRow row in dtSrc.Rows)
                {
                    row.RowError = "update";
                }

                // The parent column is dropped before saving, so the UPDATE statements never write
                // it. The remaining columns, primary key included, are written back.
                dtSrc.Columns.Remove(_parentColName);
                // With a caller transaction SaveCustomTable uses it and does not commit. Otherwise
                // it begins and commits its own transaction on the connection opened above.
                SaveCustomTable(dtSrc, _conn, _trans, null);
            }
            catch (Exception e)
            {
                // The SQL slot of the message is filled with 'none'.
                throw new Exception(string.Format(m_errMessage, "UpdateTree" + "NodeAssistInfo()", "none", e.Message));
            }
            finally
            {
                if (!connBegined)
                {
                    _conn.Close();
                }
            }
        }
        #endregion

        #region UpdateTreeNodeAutoCodeAndAssistInfo
        /// <summary>
        /// 自动更新树型表节点自动编码，并更新级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_idColName">标记编号列</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_updateTimeColName">更新时间</param>
        /// <param name="_orderBy">排序条件</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_minCodeLen">最小编码</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        public static void UpdateTreeNodeAutoCodeAndAssistInfo(string _tableName, string _primaryColName, string _idColName, string _parentColName, string _codeColName, string _levelColName, string _updateTimeColName, string _orderBy, object _rootValue, int _minCodeLen, string _filter, DbConnection _conn)
        {
            // Forwards with no transaction; the core opens and closes a closed connection itself.
            UpdateTreeNodeAutoCodeAndAssistInfo(_tableName, _primaryColName, _idColName, _parentColName, _codeColName, _levelColName, _updateTimeColName, _orderBy, _rootValue, _minCodeLen, _filter, _conn, null);
        }
        /// <summary>
        /// 自动更新树型表节点自动编码，并更新级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_idColName">标记编号列</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_updateTimeColName">更新时间</param>
        /// <param name="_orderBy">排序条件</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_minCodeLen">最小编码</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_trans">数据事务处理</param>
        public static void UpdateTreeNodeAutoCodeAndAssistInfo(string _tableName, string _primaryColName, string _idColName, string _parentColName, string _codeColName, string _levelColName, string _updateTimeColName, string _orderBy, object _rootValue, int _minCodeLen, string _filter, DbTransaction _trans)
        {
            // Forwards with no connection; everything runs inside the caller's transaction.
            UpdateTreeNodeAutoCodeAndAssistInfo(_tableName, _primaryColName, _idColName, _parentColName, _codeColName, _levelColName, _updateTimeColName, _orderBy, _rootValue, _minCodeLen, _filter, null, _trans);
        }
        /// <summary>
        /// 自动更新树型表节点自动编码，并更新级别、编码等附属信息
        /// </summary>
        /// <param name="_tableName">数据表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_idColName">标记编号列</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_codeColName">编码列名</param>
        /// <param name="_levelColName">级别列名</param>
        /// <param name="_updateTimeColName">更新时间</param>
        /// <param name="_orderBy">排序条件</param>
        /// <param name="_rootValue">根节点的父节点值</param>
        /// <param name="_minCodeLen">最小编码</param>
        /// <param name="_filter">查询条件</param>        
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据事务处理</param>
        private static void UpdateTreeNodeAutoCodeAndAssistInfo(string _tableName, string _primaryColName, string _idColName, string _parentColName, string _codeColName, string _levelColName, string _updateTimeColName, string _orderBy, object _rootValue, int _minCodeLen, string _filter, DbConnection _conn, DbTransaction _trans)
        {
            // connBegined is false only when this call opened the connection; with a transaction
            // nothing is opened.
            bool connBegined = true;

            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    connBegined = false;
                }
            }

            // A null root value becomes the empty string, and that is what the root expression and
            // GetChildNodeList receive.
            if (_rootValue == null)
            {
                _rootValue = "";
            }

            try
            {
                // The select list holds the primary, parent and code columns, plus the level and
                // update-time columns when they are named.
                string strSelFields = string.Format("{0},{1},{2}", _primaryColName, _parentColName, _codeColName);
                if (!string.IsNullOrEmpty(_levelColName))
                {
                    strSelFields = strSelFields + "," + _levelColName;
                }
                if (!string.IsNullOrEmpty(_updateTimeColName))
                {
                    strSelFields = strSelFields + "," + _updateTimeColName;
                }

                string strSql = string.Format("select {0} from {1}", strSelFields, _tableName);

                if (!string.IsNullOrEmpty(_filter))
                {
                    strSql = strSql + " where (" + _filter + ")";
                }
                // _orderBy fixes the order in which rows are numbered: top-level nodes are coded
                // 1, 2, 3 in this order, and siblings follow it too.
                if (!string.IsNullOrEmpty(_orderBy))
                {
                    strSql = strSql + " order by " + _orderBy;
                }

                // Reads with key information. updateDt is an empty clone with the same columns and
                // key, and collects only the rows that change.
                DataTable dt = Select(strSql, _conn, _trans, true).Table;
                DataTable updateDt = dt.Clone();

                // Top-level rows are those whose parent equals the root value, is null or is 0.
                // DataTable.Select evaluates this on the rows already loaded.
                string strExpr = string.Format("{0}={1} or {0} is null or {0}=0", _parentColName, _rootValue);
                DataRow[] rows = dt.Select(strExpr);

                int n = rows.Length;
                // The code width is the digit count of the number of top-level rows, but at least
                // _minCodeLen. 12 rows with _minCodeLen 3 give width 3; 150 rows with _minCodeLen
                // 2 also give 3.
                int numLen = n.ToString().Length;

                if (numLen < _minCodeLen)
                {
                    numLen = _minCodeLen;
                }

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow row = rows[i];

                    n = i + 1;
                    string strCode = Tool.ConvertToCode(n.ToString(), numLen);

                    // A top-level row is written only if its code differs from the new one or,
                    // when a level column exists, its level is not 1. The non-short-circuit '|'
                    // evaluates both sides.
                    if (!row[_codeColName].ToString().Equals(strCode) | (!string.IsNullOrEmpty(_levelColName) && row[_levelColName].ToString() != "1"))
                    {
                        // ImportRow copies the row before the change, with its row state and
                        // original values. Setting values on the copy then marks it Modified, and
                        // the generated UPDATE can find the stored row.
                        updateDt.ImportRow(row);
                        // The source row is updated as well, so children numbered below read the
                        // new code from their parent's row.
                        row[_codeColName] = strCode;
                        DataRow updateRow = updateDt.Rows[updateDt.Rows.Count - 1];
                        updateRow[_codeColName] = strCode;
                        if (!string.IsNullOrEmpty(_levelColName))
                        {
                            updateRow[_levelColName] = 1;
                        }

                        if (!string.IsNullOrEmpty(_updateTimeColName))
                        {
                            // The update time is this machine's local DateTime.Now.
                            updateRow[_updateTimeColName] = DateTime.Now;
                        }
                    }
                }

                // The tree is walked through _idColName, not the primary column, starting at the
                // root value.
                List<TreeNodeEx> nodeList = Tree.GetChildNodeList(dt.DefaultView, _idColName, _parentColName, _rootValue);

                for (int i = 0; i < nodeList.Count; i++)
                {
                    TreeNodeEx node = nodeList[i];

                    if (node.Parent != null)
                    {
                        DataRow childRow = node.Tag as DataRow;
                        DataRow parentNodeRow = node.Parent.Tag as DataRow;
                        // Pointer is raised before it is used, so each sibling is numbered one
                        // past the previous one: 1, 2, 3 if it starts at 0.
                        node.Parent.Pointer++;
                        n = node.Parent.Nodes.Count;
                        string strTemp = n.ToString();
                        // The width for each parent is the digit count of its child count, but at
                        // least _minCodeLen. With 15 children and _minCodeLen 2 the width is 2,
                        // and the third child gets parent code + ConvertToCode('3', 2).
                        numLen = strTemp.Length > _minCodeLen ? strTemp.Length : _minCodeLen;
                        n = node.Parent.Pointer;
                        string strSubCode = Tool.ConvertToCode(n.ToString(), numLen);

                        int levelVal = 0;
                        bool isLevelChanged = false;

                        if (!string.IsNullOrEmpty(_levelColName))
                        {
                            // The level is the node's depth from Tree.GetNodeDeep plus one,
                            // compared as text with the stored level.
                            levelVal = Tree.GetNodeDeep(node) + 1;
                            isLevelChanged = levelVal.ToString() != childRow[_levelColName].ToString();
                        }

                        // The new code is the parent row's current code plus the segment. Changed
                        // parents were written back to their rows, so descendants follow a
                        // renumbered parent.
                        string strNewChildCode = parentNodeRow[_codeColName].ToString() + strSubCode;
                        if (!childRow[_codeColName].ToString().Equals(strNewChildCode) | isLevelChanged)
                        {
                            updateDt.ImportRow(childRow);
                            childRow[_codeColName] = strNewChildCode;
                            DataRow updateRow = updateDt.Rows[updateDt.Rows.Count - 1];
                            updateRow[_codeColName] = strNewChildCode;
                            if (!string.IsNullOrEmpty(_levelColName))
                            {
                                updateRow[_levelColName] = levelVal;
                            }

                            if (!string.IsNullOrEmpty(_updateTimeColName))
                            {
                                updateRow[_updateTimeColName] = DateTime.Now;
                            }
                        }
                    }
                }

                // updateDt holds only the changed rows. SaveTable writes them through a
                // builder-generated adapter, using the connection when given and the transaction
                // otherwise.
                SaveTable(updateDt, _conn, _trans);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(m_errMessage, "UpdateTreeNodeAssistInfo()", "none", e.Message));
            }
            finally
            {
                if (!connBegined)
                {
                    _conn.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtSrc">要导入数据源表</param>
        /// <param name="_isDisableAutoIncrease">是否禁用自动增长序列</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static DataTable CreateTable(string _dbTableName, DataTable _dtSrc, bool _isDisableAutoIncrease, DbConnection _conn)
        {
            // Reads the target table's schema with its key through a zero-row query.
            DataTable dt = GetTableStruct(_dbTableName, _conn);

            // Table.ImportTable fills the schema table from the source, with the flag about
            // auto-increment columns passed through.
            Table.ImportTable(dt, _dtSrc, _isDisableAutoIncrease);

            return dt;
        }
        /// <summary>
        ///  根据指定列拆分表
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_autoIncreaseColName">自增序列列名</param>
        /// <param name="_dtSrc">聚合所有表数据的表</param>
        /// <param name="_statusColName">状态列名</param>
        /// <param name="_newValue">新建状态值</param>
        /// <param name="_deleteValue">删除状态值</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>修改、删除的数据表将不包含自增序列列</returns>
        public static SplitData SplitTable(string _dbTableName, string _autoIncreaseColName, DataTable _dtSrc, string _statusColName, string _newValue, string _deleteValue, DbConnection _conn)
        {
            // All three result tables share the schema and key of the target database table.
            DataTable insertDt = GetTableStruct(_dbTableName, _conn);
            DataTable updateDt = insertDt.Clone();
            DataTable deleteDt = insertDt.Clone();
            int newId = 0;

            foreach (DataRow row in _dtSrc.Rows)
            {
                // The status is compared as text. With new value 'N' and delete value 'D', 'N'
                // goes to insert, 'D' to delete, and anything else, empty included, to update.
                string status = row[_statusColName].ToString();

                if (status.Equals(_newValue))
                {
                    DataRow newRow = insertDt.NewRow();
                    Table.CopyRow(row, newRow);

                    if (!string.IsNullOrEmpty(_autoIncreaseColName))
                    {
                        // Each new row gets the sequence value 0, 1, 2 in source order, so several
                        // new rows do not clash on the auto-increment key inside insertDt.
                        newRow[_autoIncreaseColName] = newId++;
                    }

                    insertDt.Rows.Add(newRow);
                }
                else if (status.Equals(_deleteValue))
                {
                    // ImportRow keeps the row's values and row state, so deleted and updated rows
                    // arrive as they were in the source.
                    deleteDt.ImportRow(row);
                }
                else
                {
                    updateDt.ImportRow(row);
                }
            }

            SplitData splitData = new SplitData();
            splitData.InsertTable = insertDt;
            splitData.UpdateTable = updateDt;
            splitData.DeleteTable = deleteDt;

            return splitData;
        }
        /// <summary>
        ///  根据指定列拆分表
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_autoIncreaseColName">自增序列列名</param>
        /// <param name="_dtSrc">聚合所有表数据的表</param>
        /// <param name="_statusColName">状态列名</param>
        /// <param name="_newValue">新建状态值</param>
        /// <param name="_deleteValue">删除状态值</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>修改、删除的数据表将不包含自增序列列</returns>
        public static SplitData SplitTable(string _dbTableName, string _autoIncreaseColName, DataTable _dtSrc, string _statusColName, string _newValue, string _deleteValue, DbTransaction _trans)
        {
            // The same split, with the schema read inside the transaction.
            DataTable insertDt = GetTableStruct(_dbTableName, _trans);
            DataTable updateDt = insertDt.Clone();
            DataTable deleteDt = insertDt.Clone();
            int newId = 0;

            foreach (DataRow row in _dtSrc.Rows)
            {
                string status = row[_statusColName].ToString();

                if (status.Equals(_newValue))
                {
                    DataRow newRow = insertDt.NewRow();
                    Table.CopyRow(row, newRow);

                    if (!string.IsNullOrEmpty(_autoIncreaseColName))
                    {
                        newRow[_autoIncreaseColName] = newId++;
                    }

                    insertDt.Rows.Add(newRow);
                }
                else if (status.Equals(_deleteValue))
                {
                    deleteDt.ImportRow(row);
                }
                else
                {
                    updateDt.ImportRow(row);
                }
            }

            SplitData splitData = new SplitData();
            splitData.InsertTable = insertDt;
            splitData.UpdateTable = updateDt;
            splitData.DeleteTable = deleteDt;

            return splitData;
        }

        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, DbConnection _conn)
        {
            // No parameters and no transaction: the SQL runs once as a non-query on the
            // connection.
            return Execute(_sqlStr, null, _conn, null);
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, DbTransaction _trans)
        {
            return Execute(_sqlStr, null, null, _trans);
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            return Execute(_sqlStr, null, _conn, _trans);
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn)
        {
            return Execute(_sqlStr, _parameters, _conn, null);
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbTransaction _trans)
        {
            return Execute(_sqlStr, _parameters, null, _trans);
        }
        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static SQLData Execute(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            // With only a transaction given, its connection is used.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }

            DbCommand cmd = CreateCommand(_sqlStr, _conn, _trans);
            // The parameters are re-created for this command's provider; a null list adds none.
            CopyParameters(cmd, _parameters);

            SQLData excuteData = new SQLData();

            bool isTrans = true;

            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }

                // Value holds ExecuteNonQuery's count. Statements other than INSERT, UPDATE and
                // DELETE usually return -1.
                excuteData.Value = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "Execute()", _sqlStr, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }

        /// <summary>
        /// 获得数据字段
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static string GetFieldList(string _dbTableName, DbConnection _conn)
        {
            return GetFieldList(_dbTableName, _conn, null);
        }
        /// <summary>
        /// 获得数据字段
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static string GetFieldList(string _dbTableName, DbTransaction _trans)
        {
            return GetFieldList(_dbTableName, null, _trans);
        }
        /// <summary>
        /// 获得数据字段
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static string GetFieldList(string _dbTableName, DbConnection _conn, DbTransaction _trans)
        {
            DataTable dtTemp = null;

            // The schema comes from the zero-row query of GetTableStruct, through the transaction
            // when one is given.
            if (_trans == null)
            {
                dtTemp = GetTableStruct(_dbTableName, _conn);
            }
            else
            {
                dtTemp = GetTableStruct(_dbTableName, _trans);
            }

            // Each column name is wrapped in square brackets: Id and Name give '[Id],[Name]'. The
            // table needs at least one column because Columns[0] is read directly.
            StringBuilder dbFieldList = new StringBuilder("[" + dtTemp.Columns[0].ColumnName + "]");
            for (int i = 1; i < dtTemp.Columns.Count; i++)
            {
                dbFieldList.Append(",[" + (dtTemp.Columns[i].ColumnName) + "]");
            }

            return dbFieldList.ToString();
        }

        /// <summary>
        /// 得到以“,”号分隔的查询数据记录的ID列表
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_idColName">查询的ID名称</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isAttachmentSign">是否附加分隔符</param>
        /// <returns>返回以“,”号分隔的ID列表</returns>
        public static string GetIDS(string _dbTableName, string _idColName, string _where, DbConnection _conn, bool _isAttachmentSign)
        {
            return GetIDS(_dbTableName, _idColName, _where, _conn, null, _isAttachmentSign);
        }
        /// <summary>
        /// 得到以“,”号分隔的查询数据记录的ID列表
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_idColName">查询的ID名称</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAttachmentSign">是否附加分隔符</param>
        /// <returns>返回以“,”号分隔的ID列表</returns>
        public static string GetIDS(string _dbTableName, string _idColName, string _where, DbTransaction _trans, bool _isAttachmentSign)
        {
            return GetIDS(_dbTableName, _idColName, _where, null, _trans, _isAttachmentSign);
        }
        /// <summary>
        /// 得到以“,”号分隔的查询数据记录的ID列表
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_idColName">查询的ID名称</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAttachmentSign">是否附加分隔符</param>
        /// <returns>返回以“,”号分隔的ID列表</returns>
        public static string GetIDS(string _dbTableName, string _idColName, string _where, DbConnection _conn, DbTransaction _trans, bool _isAttachmentSign)
        {
            // Runs 'select distinct(col) from table where cond' without key information and lets
            // Table.GetIDS join the values. _where is required, since it follows WHERE directly.
            return Table.GetIDS(Select(string.Format("select distinct({0}) from {1} where {2}", _idColName, _dbTableName, _where), _conn, _trans, false).Table, _idColName, _isAttachmentSign);
        }

        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, DbConnection _conn)
        {
            // A null from-tag makes the core use ' from ' to cut the count query.
            return GetRecNum(_sqlStr, null, _conn, null, null);
        }
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, DbTransaction _trans)
        {
            return GetRecNum(_sqlStr, null, null, _trans, null);
        }
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            return GetRecNum(_sqlStr, null, _conn, _trans, null);
        }
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn)
        {
            return GetRecNum(_sqlStr, _parameters, _conn, null, null);
        }
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbTransaction _trans)
        {
            return GetRecNum(_sqlStr, _parameters, null, _trans, null);
        }
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static int GetRecNum(string _sqlStr, System.Collections.Generic.List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            return GetRecNum(_sqlStr, _parameters, _conn, _trans, null);
        }

        /// <summary>
        /// 获得数据列的最大值
        /// </summary>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static long GetMaxValue(string _tableName, string _colName, string _where, DbConnection _conn)
        {
            // Forwards with no transaction; a closed connection is opened and closed again.
            return GetMaxValue(_tableName, _colName, _where, _conn, null);
        }
        /// <summary>
        /// 获得数据列的最大值
        /// </summary>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static long GetMaxValue(string _tableName, string _colName, string _where, DbTransaction _trans)
        {
            return GetMaxValue(_tableName, _colName, _where, null, _trans);
        }
        /// <summary>
        /// 获得数据列的最大值
        /// </summary>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_where">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        private static long GetMaxValue(string _tableName, string _colName, string _where, DbConnection _conn, DbTransaction _trans)
        {
            // With a transaction its connection is used. In every case a closed connection is
            // opened here and closed again in finally.
            bool isTrans = true;
            if (_trans != null)
            {
                _conn = _trans.Connection;
                isTrans = true;
            }

            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isTrans = false;
            }

            // Builds 'select Max(col) From table', adding ' where ' and the condition only when
            // one is given.
            string strSql = string.Format("select Max({0}) From {1}", _colName, _tableName);
            if (!string.IsNullOrEmpty(_where))
            {
                strSql = strSql + " where " + _where;
            }

            DbCommand cmd = CreateCommand(strSql, _conn, _trans);
            long num = 0;

            try
            {
                // ExecuteScalar gives DBNull when no row matches or every value is null, which
                // leaves 0. Otherwise the value's text is parsed as long, so a non-integer maximum
                // throws and is wrapped.
                object objValue = cmd.ExecuteScalar();
                if (objValue != DBNull.Value)
                {
                    num = long.Parse(objValue.ToString());
                }
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "GetMaxValue()", strSql, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return num;
        }

        /// <summary>
        /// 获得符合条件的指定列的第一个数据值
        /// </summary>
        /// <typeparam name="T">数据列值类型</typeparam>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_filter">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_nullValue">空白时默认值</param>
        /// <returns></returns>
        public static T GetValue<T>(string _tableName, string _colName, string _filter, DbConnection _conn, T _nullValue)
        {
            // The null value doubles as the default returned when the first cell is DBNull.
            return GetValue<T>(_tableName, _colName, _filter, _conn, null, _nullValue);
        }

        /// <summary>
        /// 获得符合条件的指定列的第一个数据值
        /// </summary>
        /// <typeparam name="T">数据列值类型</typeparam>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_filter">筛选条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_nullValue">空白时默认值</param>
        /// <returns></returns>
        public static T GetValue<T>(string _tableName, string _colName, string _filter, DbTransaction _trans, T _nullValue = default(T))
        {
            // The default for _nullValue is default(T), for example 0 for int or null for string.
            return GetValue<T>(_tableName, _colName, _filter, null, _trans, _nullValue);
        }

        /// <summary>
        /// 获得符合条件的指定列的第一个数据值
        /// </summary>
        /// <typeparam name="T">数据列值类型</typeparam>
        /// <param name="_tableName">数据库表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_filter">筛选条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_nullValue">空白时默认值</param>
        /// <returns></returns>
        public static T GetValue<T>(string _tableName, string _colName, string _filter, DbConnection _conn, DbTransaction _trans, T _nullValue)
        {
            // With a transaction its connection is used. A closed connection is opened here and
            // closed in finally.
            bool isTrans = true;
            if (_trans != null)
            {
                _conn = _trans.Connection;
                isTrans = true;
            }

            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isTrans = false;
            }

            string strSql = "";

            if (!string.IsNullOrEmpty(_filter))
            {
                // Only the first column of the first row is used. Without an ORDER BY in the
                // filter, which row that is depends on the database.
                strSql = string.Format("select {0} From {1} where {2}", _colName, _tableName, _filter);
            }
            else
            {
                strSql = string.Format("select {0} From {1}", _colName, _tableName);
            }

            DbCommand cmd = CreateCommand(strSql, _conn, _trans);
            T oValue = _nullValue;
            try
            {
                object objValue = cmd.ExecuteScalar();

                // _nullValue is returned only when the first cell is DBNull. The cast needs T to
                // match the boxed type exactly: an INT column read as long throws
                // InvalidCastException.
                if (objValue != DBNull.Value)
                {
                    oValue = (T)(objValue);
                }
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "GetValue<T>()", strSql, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return oValue;
        }

        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbConnection _conn)
        {
            // Excludes the start node itself, with no extra condition.
            return GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, null, _conn, null, false);
        }
        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbTransaction _trans)
        {
            return GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, null, null, _trans, false);
        }
        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, DbConnection _conn, DbTransaction _trans)
        {
            return GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, null, _conn, _trans, false);
        }
        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn)
        {
            return GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, _where, _conn, null, false);
        }
        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbTransaction _trans)
        {
            return GetTreeChildNodeIDS(_tableName, _primaryColName, _parentColName, _primaryValue, _where, null, _trans, false);
        }
        /// <summary>
        /// 取得子节点中的主键IDS
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_where">查询条件</param>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包含自身</param>
        /// <returns></returns>
        protected static string GetTreeChildNodeIDS(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn, DbTransaction _trans, bool _isIncludeSelf)
        {
            // Reads only the key and parent columns, optionally narrowed by _where.
            string strSql = string.Format("select {0}, {1} from {2}", _primaryColName, _parentColName, _tableName);
            if (!string.IsNullOrEmpty(_where))
            {
                strSql = strSql + " where " + _where;
            }

            bool isTrans = true;
            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }
            }
            else
            {
                _conn = _trans.Connection;
            }

            DataTable dt = null;

            // Both calls go through Select without key information. A connection opened above is
            // already open, so Select does not close it.
            if (_trans != null)
            {
                dt = Select(strSql, _trans, false).Table;
            }
            else
            {
                dt = Select(strSql, _conn, false).Table;
            }

            // Tree.GetChildTable picks the rows below _primaryValue from the loaded rows. A null
            // result returns null at once.
            DataTable dtChild = Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryColName, _parentColName, true);
            if (dtChild == null)
            {
                return null;
            }

            // Quoting depends only on the CLR type of _primaryValue: a string key quotes every id,
            // and any other type joins them unquoted.
            string valueType = "int";

            if (_primaryValue.GetType() == typeof(string))
            {
                valueType = "string";
            }

            string strIDList = "";
            // Ids 7 and 8 give '7,8' for a non-string key and "'7','8'" for a string key.
            if (dtChild.Rows.Count > 0)
            {
                if (valueType == "int")
                {
                    strIDList = dtChild.Rows[0][_primaryColName].ToString();
                }
                else
                {
                    strIDList = QuoteString(dtChild.Rows[0][_primaryColName].ToString());
                }
            }

            for (int i = 1; i < dtChild.Rows.Count; i++)
            {
                if (valueType == "int")
                {
                    strIDList = strIDList + "," + dtChild.Rows[i][_primaryColName].ToString();
                }
                else
                {
                    strIDList = strIDList + "," + QuoteString(dtChild.Rows[i][_primaryColName].ToString());
                }
            }

            // Strips a leading comma if one is present.
            if (strIDList != "" && strIDList.Substring(0, 1) == ",")
            {
                strIDList = strIDList.Substring(1);
            }

            // Closes the connection only if it was opened above.
            if (!isTrans)
            {
                _conn.Close();
            }

            // With include-self the start key goes first: key 5 with descendants 7 and 8 gives
            // '5,7,8'.
            if (_isIncludeSelf)
            {
                string sId = _primaryValue.ToString();

                if (valueType != "int")
                {
                    sId = QuoteString(sId);
                }

                strIDList = string.IsNullOrEmpty(strIDList) ? sId : sId + "," + strIDList;
            }

            return strIDList;
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, DbConnection _conn, bool _isIncludeSelf, bool _isAddWithKey)
        {
            // Reads every row the SQL returns, then keeps the part of the tree under _primaryValue
            // through Tree.GetChildTable. The filtering happens in memory, so the SQL must return
            // the whole tree the node lives in.
            DataTable dt = Select(_sqlStr, _conn, _isAddWithKey).Table;
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, DbTransaction _trans, bool _isIncludeSelf, bool _isAddWithKey)
        {
            DataTable dt = Select(_sqlStr, _trans, _isAddWithKey).Table;
            // Same as the connection overload, but read inside the transaction.
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, DbConnection _conn, DbTransaction _trans, bool _isIncludeSelf, bool _isAddWithKey)
        {
            DataTable dt = Select(_sqlStr, _conn, _trans, _isAddWithKey).Table;
            // The transaction, when given, replaces the connection in the Select call.
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">每页显示的记录数</param>
        /// <param name="_isAddKey"></param>
        /// <returns>返回指定子节点的指定范围的数据表</returns>
        public static PaginationData SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, DbConnection _conn, bool _isIncludeSelf, int _pageIndex, int _pageSize, bool _isAddKey)
        {
            // The whole subtree is read first; paging is applied afterwards in memory.
            DataTable dt = SelectByNodeId(_primaryValue, _sqlStr, _primaryName, _parentName, _levelColName, _conn, _isIncludeSelf, _isAddKey);

            DataTable newDt = dt.Clone();

            int rowIndex = (_pageIndex - 1) * _pageSize;
            // Page 3 of size 10 over 25 rows gives rowIndex 20 and rowLength 25, copying rows 20
            // to 24. Pages start at 1. A page past the end gives an empty table, while RecNum
            // still reports the full subtree count.
            int rowLength = (rowIndex + _pageSize > dt.Rows.Count) ? dt.Rows.Count : (rowIndex + _pageSize);

            for (int r = rowIndex; r < rowLength; r++)
            {
                newDt.ImportRow(dt.Rows[r]);
            }

            PaginationData pageData = new PaginationData();
            pageData.PageIndex = _pageIndex;
            pageData.PageSize = _pageSize;
            pageData.RecNum = dt.Rows.Count;
            pageData.Table = newDt;
            return pageData;
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">每页显示的记录数</param>
        /// <param name="_isAddKey"></param>
        /// <returns>返回指定子节点的指定范围的数据表</returns>
        public static PaginationData SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, DbTransaction _trans, bool _isIncludeSelf, int _pageIndex, int _pageSize, bool _isAddKey)
        {
            DataTable dt = SelectByNodeId(_primaryValue, _sqlStr, _primaryName, _parentName, _levelColName, _trans, _isIncludeSelf, _isAddKey);

            DataTable newDt = dt.Clone();

            int rowIndex = (_pageIndex - 1) * _pageSize;
            // Same in-memory paging as the connection overload: rowIndex = (page - 1) * size, and
            // the end is capped at the row count.
            int rowLength = (rowIndex + _pageSize > dt.Rows.Count) ? dt.Rows.Count : (rowIndex + _pageSize);

            for (int r = rowIndex; r < rowLength; r++)
            {
                newDt.ImportRow(dt.Rows[r]);
            }

            PaginationData pageData = new PaginationData();
            pageData.PageIndex = _pageIndex;
            pageData.PageSize = _pageSize;
            pageData.RecNum = dt.Rows.Count;
            pageData.Table = newDt;
            return pageData;
        }

        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, List<DbParameter> _parameters, DbConnection _conn, bool _isIncludeSelf, bool _isAddWithKey)
        {
            DataTable dt = Select(_sqlStr, _parameters, _conn, _isAddWithKey).Table;
            // The parameters bind placeholders in the SQL before the subtree is cut out in memory.
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, List<DbParameter> _parameters, DbTransaction _trans, bool _isIncludeSelf, bool _isAddWithKey)
        {
            DataTable dt = Select(_sqlStr, _parameters, _trans, _isAddWithKey).Table;
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns>返回指定子节点的数据表</returns>
        public static DataTable SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, bool _isIncludeSelf, bool _isAddWithKey)
        {
            DataTable dt = Select(_sqlStr, _parameters, _conn, _trans, _isAddWithKey).Table;
            return Tree.GetChildTable(_primaryValue, dt.DefaultView, _primaryName, _parentName, _levelColName, _isIncludeSelf);
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">每页显示的记录数</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_isAddKey"></param>
        /// <returns>返回指定子节点的指定范围的数据表</returns>
        public static PaginationData SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, List<DbParameter> _parameters, DbConnection _conn, int _pageIndex, int _pageSize, bool _isIncludeSelf, bool _isAddKey)
        {
            DataTable dt = SelectByNodeId(_primaryValue, _sqlStr, _primaryName, _parentName, _levelColName, _parameters, _conn, _isIncludeSelf, _isAddKey);

            DataTable newDt = dt.Clone();

            int rowIndex = (_pageIndex - 1) * _pageSize;
            // Note this overload takes page index and size before the include-self flag. The
            // paging is otherwise identical: rows (page - 1) * size up to the capped end.
            int rowLength = (rowIndex + _pageSize > dt.Rows.Count) ? dt.Rows.Count : (rowIndex + _pageSize);

            for (int r = rowIndex; r < rowLength; r++)
            {
                newDt.ImportRow(dt.Rows[r]);
            }

            PaginationData pageData = new PaginationData();
            pageData.PageIndex = _pageIndex;
            pageData.PageSize = _pageSize;
            pageData.RecNum = dt.Rows.Count;
            pageData.Table = newDt;
            return pageData;
        }
        /// <summary>
        /// 读取指定结点开始的子节点数据
        /// </summary>
        /// <param name="_primaryValue">主键值</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryName">主键列</param>
        /// <param name="_parentName">父键列</param>
        /// <param name="_levelColName">级别列</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isIncludeSelf">是否包括自身</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">每页显示的记录数</param>
        /// <param name="_isAddKey"></param>
        /// <returns>返回指定子节点的指定范围的数据表</returns>
        public static PaginationData SelectByNodeId(object _primaryValue, string _sqlStr, string _primaryName, string _parentName, string _levelColName, List<DbParameter> _parameters, DbTransaction _trans, bool _isIncludeSelf, int _pageIndex, int _pageSize, bool _isAddKey)
        {
            DataTable dt = SelectByNodeId(_primaryValue, _sqlStr, _primaryName, _parentName, _levelColName, _parameters, _trans, _isIncludeSelf, _isAddKey);

            DataTable newDt = dt.Clone();

            int rowIndex = (_pageIndex - 1) * _pageSize;
            // Same paging arithmetic: with 7 rows, page 2 of size 5 copies rows 5 and 6.
            int rowLength = (rowIndex + _pageSize > dt.Rows.Count) ? dt.Rows.Count : (rowIndex + _pageSize);

            for (int r = rowIndex; r < rowLength; r++)
            {
                newDt.ImportRow(dt.Rows[r]);
            }

            PaginationData pageData = new PaginationData();
            pageData.PageIndex = _pageIndex;
            pageData.PageSize = _pageSize;
            pageData.RecNum = dt.Rows.Count;
            pageData.Table = newDt;
            return pageData;
        }

        /// <summary>
        /// 取得根节点到到叶节点之间的主键ID值
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>        
        /// <param name="_where">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>以逗号分隔的ID列表</returns>
        public static string GetPathIds(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn)
        {
            // Forwards with no transaction; the core opens and closes a closed connection.
            return GetPathIds(_tableName, _primaryColName, _parentColName, _primaryValue, _where, _conn, null);
        }
        /// <summary>
        /// 取得根节点到到叶节点之间的主键ID值
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_primaryValue">主键值</param>        
        /// <param name="_where">查询条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>以逗号分隔的ID列表</returns>
        public static string GetPathIds(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbTransaction _trans)
        {
            return GetPathIds(_tableName, _primaryColName, _parentColName, _primaryValue, _where, null, _trans);
        }

        /// <summary>
        /// Loads every key and parent pair, then walks the parent links upward from _primaryValue.
        /// </summary>
        private static string GetPathIds(string _tableName, string _primaryColName, string _parentColName, object _primaryValue, string _where, DbConnection _conn, DbTransaction _trans)
        {
            string strSql = string.Format("select {0},{1} from {2}", _primaryColName, _parentColName, _tableName);
            if (!string.IsNullOrEmpty(_where))
            {
                strSql = strSql + " where " + _where;
            }

            bool isTrans = true;
            if (_trans == null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }
            }

            string strPath = "";

            try
            {
                DataTable dt = Select(strSql, _conn, _trans, false).Table;
                Dictionary<string, string> htPathIds = new Dictionary<string, string>();

                foreach (DataRow row in dt.Rows)
                {
                    // Keys and parents are compared as text. A duplicate key makes Dictionary.Add
                    // throw.
                    htPathIds.Add(row[_primaryColName].ToString(), row[_parentColName].ToString());
                }

                StringBuilder sbPathId = new StringBuilder();
                string strId = "";

                if (_primaryValue != null)
                {
                    strId = _primaryValue.ToString();
                }

                // Walks upward: with 5→3, 3→1 and 1→'' the loop appends 5, 3 and 1 and stops when
                // '' is not a key, giving '5,3,1' with the node first. Parent links must not form
                // a cycle, or the loop never ends. An unknown or null key gives ''.
                while (htPathIds.ContainsKey(strId))
                {
                    sbPathId.Append("," + strId);
                    strId = htPathIds[strId];
                }

                strPath = sbPathId.ToString();
            }
            catch (Exception e)
            {
                // The wrapped message names UpdateTreeNodeAssistInfo() and uses 'none' for the SQL
                // slot.
                throw new Exception(string.Format(m_errMessage, "UpdateTreeNodeAssistInfo()", "none", e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            if (!string.IsNullOrEmpty(strPath))
            {
                // Removes the leading comma left by the first Append.
                return strPath.Substring(1);
            }

            return "";
        }

        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        /// <param name="_dtSrc">数据源</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>保存成功的行数</returns>
        public static int SaveTable(DataTable _dtSrc, DbConnection _conn)
        {
            // isTrans stays true unless this call opens a closed connection.
            bool isTrans = true;
            int iVal = 0;

            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isTrans = false;
            }

            try
            {
                // GetFields lists the DataTable's own columns, so the adapter reads and writes
                // only those. Update sends an INSERT, UPDATE or DELETE per row according to its
                // RowState and returns the number of rows affected.
                iVal = CreateUpdateDataAdapter(_dtSrc.TableName, GetFields(_dtSrc), _conn, null).Update(_dtSrc);
            }
            catch (Exception e)
            {
                // A connection opened here is closed before the exception is rethrown.
                if (!isTrans)
                {
                    _conn.Close();
                }

                throw e;
            }

            return iVal;
        }
        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        /// <param name="_dtSrc">数据源</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>保存成功的行数</returns>
        public static int SaveTable(DataTable _dtSrc, DbTransaction _trans)
        {
            int iVal = 0;
            try
            {
                // Same save through the transaction; the adapter's commands are all attached to
                // it.
                iVal = CreateUpdateDataAdapter(_dtSrc.TableName, GetFields(_dtSrc), _trans, null).Update(_dtSrc);
            }
            catch (Exception e)
            {
                throw e;
            }
            return iVal;
        }
        /// <summary>
        /// 保存数据表,_refreshWhere 为刷新数据区分
        /// </summary>
        public static int SaveTable(DataTable _dtSrc, DbTransaction _trans, string _refreshWhere)
        {
            // With a refresh condition, each insert runs as a batch with a SELECT of that
            // condition; see the six-argument CreateUpdateDataAdapter.
            return CreateUpdateDataAdapter(_dtSrc.TableName, GetFields(_dtSrc), _trans, _refreshWhere).Update(_dtSrc);
        }
        /// <summary>
        /// 通过事务保存插入数据的DataTable至数据库
        /// </summary>
        /// <param name="_dtSrc">数据源</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns>保存成功的行数</returns>
        public static int SaveInsertTable(DataTable _dtSrc, DbTransaction _trans)
        {
            int iVal = 0;
            try
            {
                // The insert-only adapter has no UPDATE or DELETE command, so the rows must be in
                // Added state; a Modified or Deleted row makes Update throw.
                DbDataAdapter objAdapter = CreateInsertDataAdapter(_dtSrc.TableName, GetFields(_dtSrc), _trans, null);

                iVal = objAdapter.Update(_dtSrc);

                // The adapter is disposed after a successful save.
                objAdapter.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
            return iVal;
        }
        /// <summary>
        /// 保存数据到数据库兵刷新层级
        /// </summary>
        /// <param name="_dtSrc">数据源</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_fromColName">层级起始值</param>
        /// <param name="_toColName">层级结束值</param>
        /// <param name="_levelWhere">层级刷新条件</param>
        /// <returns>保存成功的行数</returns>
        public static int SaveTable(DataTable _dtSrc, DbTransaction _trans, string _primaryColName, string _parentColName, string _fromColName, string _toColName, string _levelWhere)
        {
            int iVal = 0;
            try
            {
                // First saves the rows, then recomputes the range columns of every row matched by
                // _levelWhere.
                iVal = CreateUpdateDataAdapter(_dtSrc.TableName, GetFields(_dtSrc), _trans, null).Update(_dtSrc);

                string dbField = string.Format("{0},{1},{2},{3}", _primaryColName, _parentColName, _fromColName, _toColName);

                // Reads the rows through ComEntitySQLite.Select within the transaction;
                // _levelWhere is required, since it follows WHERE directly.
                DataTable dt = ComEntitySQLite.Select(string.Format("select * from {0} where {1}", _dtSrc.TableName, _levelWhere), _trans).Table;

                // Table.CreateDictionary indexes the rows by primary-key text, so each row's
                // parent is found directly.
                Dictionary<string, DataRow> dic = Table.CreateDictionary(dt.DefaultView, _primaryColName);

                foreach (DataRow row in dt.Rows)
                {
                    string pValue = row[_parentColName].ToString();
                    if (!string.IsNullOrEmpty(pValue))
                    {
                        if (dic.ContainsKey(pValue))
                        {
                            // A row whose parent is among the loaded rows copies the parent's
                            // _fromColName into its own _toColName. Rows with an empty parent, or
                            // a parent that was not loaded, stay as they are.
                            row[_toColName] = dic[pValue][_fromColName];
                        }
                    }
                }

                dbField = string.Format("{0},{1}", _fromColName, _toColName);
                // Writes the changes back through an adapter built over just the two range
                // columns.
                CreateUpdateDataAdapter(_dtSrc.TableName, dbField, _trans).Update(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
            return iVal;
        }
        /// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="_dtSrc"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static int SaveTable(DataTable _dtSrc, DbConnection _conn, DbTransaction _trans)
        {
            // The connection takes precedence; the transaction is used only when _conn is null.
            if (_conn != null)
            {
                return SaveTable(_dtSrc, _conn);
            }
            else
            {
                return SaveTable(_dtSrc, _trans);
            }
        }

        /// <summary>
        /// 判断数据表中是否有数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_where">条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static bool IsExist(string _tableName, string _where, DbConnection _conn)
        {
            bool isTrans = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isTrans = false;
            }

            bool isExist = false;

            try
            {
                // Runs 'select top 1 * from table where cond' through ComEntitySQL.Select and
                // reports true when the result's Row is not null.
                if (ComEntitySQL.Select(string.Format("select top 1 * from {0} where {1}", _tableName, _where), _conn).Row != null)
                {
                    isExist = true;
                }
            }
            catch (Exception e)
            {
                // A connection opened here is closed before the exception is rethrown.
                if (!isTrans)
                {
                    _conn.Close();
                }

                throw e;
            }

            return isExist;
        }
        /// <summary>
        /// 判断数据表中是否有数据
        /// </summary>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static bool IsExist(string _tableName, DbTransaction _trans)
        {
            bool isExist = false;
            try
            {
                // This overload takes no condition; it checks only whether the table has any row,
                // inside the transaction.
                if (ComEntitySQL.Select(string.Format("select top 1 * from {0}", _tableName), _trans).Row != null)
                {
                    isExist = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return isExist;
        }

        #endregion

        #region 公共函数

        #region 数据源更改
        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isAddKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbConnection _conn, bool _isAddKey)
        {
            // Forwards with an empty fill name, so the mapped table name is derived from the SQL.
            return CreateReadDataAdapter(_sqlStr, _conn, null, "", _isAddKey);
        }
        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbConnection _conn, string _fillTableName, bool _isAddKey)
        {
            return CreateReadDataAdapter(_sqlStr, _conn, null, _fillTableName, _isAddKey);
        }

        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbTransaction _trans, bool _isAddWithKey)
        {
            return CreateReadDataAdapter(_sqlStr, null, _trans, "", _isAddWithKey);
        }
        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">指定填充的表名</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbTransaction _trans, string _fillTableName, bool _isAddWithKey)
        {
            return CreateReadDataAdapter(_sqlStr, null, _trans, _fillTableName, _isAddWithKey);
        }

        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbConnection _conn, DbTransaction _trans, bool _isAddWithKey)
        {
            return CreateReadDataAdapter(_sqlStr, _conn, _trans, "", _isAddWithKey);
        }
        /// <summary>
        /// 创建数据查询器
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fillTableName">数据表名</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns></returns>
        public static DbDataAdapter CreateReadDataAdapter(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName, bool _isAddWithKey)
        {
            string fTblName = _fillTableName;

            if (_fillTableName == null || _fillTableName == "")
            {
                // The same derivation as Select: the first word after ' from ', so 'select * from
                // Orders where x=1' maps to 'Orders'.
                fTblName = _sqlStr.Substring(_sqlStr.ToLower().IndexOf(" from ") + 6).Trim().Split(' ')[0];
            }

            if (_trans != null)
            {
                // The transaction's connection replaces the one given, so _conn may be null when a
                // transaction is passed.
                _conn = _trans.Connection;
            }

            DbDataAdapter objAdapter = CreateDataAdapter(_sqlStr, _conn);

            if (_trans != null)
            {
                // The adapter's SelectCommand is put into the transaction so that it can run on a
                // connection with a pending transaction.
                objAdapter.SelectCommand.Transaction = _trans;
            }

            if (_isAddWithKey)
            {
                // AddWithKey makes Fill load the primary key and constraints as well as the
                // columns; builder commands and GetWhereByPrimary need them later.
                objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            }

            // Mapping 'Table' renames the first result when filling a DataSet, for example to
            // 'Orders'. Every read adapter gets a 600-second timeout.
            objAdapter.TableMappings.Add("Table", fTblName);
            objAdapter.SelectCommand.CommandTimeout = 600;
            return objAdapter;
        }

        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表，多个使用“,”分隔</param>
        /// <param name="_conn">数据库连接连接</param>        
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dbFieldList, DbConnection _conn)
        {
            // An empty or '*' field list is replaced by the bracketed list of all columns from
            // GetFieldList, which runs its own schema query on the connection.
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                _dbFieldList = GetFieldList(_dbTableName, _conn);
            }
            return CreateUpdateDataAdapter(_dbTableName, _dbFieldList, null, _conn, null, null);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据库字段列表，多个使用“,”分隔</param>
        /// <param name="_conn">数据库连接连接</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dbFieldList, DbConnection _conn, string _refreshWhere)
        {
            // The same field-list fallback, then forwards with the refresh condition.
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                _dbFieldList = GetFieldList(_dbTableName, _conn);
            }
            return CreateUpdateDataAdapter(_dbTableName, _dbFieldList, null, _conn, null, _refreshWhere);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据位段列表，多个使用“,”分隔</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接连接</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn, string _refreshWhere)
        {
            return CreateUpdateDataAdapter(_dbTableName, _dtFieldList, _asFieldList, _conn, null, _refreshWhere);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据位段列表，多个使用“,”分隔</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dbFieldList, DbTransaction _trans)
        {
            // The fallback field list is read inside the transaction.
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                _dbFieldList = GetFieldList(_dbTableName, _trans);
            }
            return CreateUpdateDataAdapter(_dbTableName, _dbFieldList, null, null, _trans, null);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据位段列表，多个使用“,”分隔</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dbFieldList, DbTransaction _trans, string _refreshWhere)
        {
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                _dbFieldList = GetFieldList(_dbTableName, _trans);
            }
            return CreateUpdateDataAdapter(_dbTableName, _dbFieldList, null, null, _trans, _refreshWhere);
        }
        /// <summary>
        /// 创建数据插入器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据位段列表，多个使用“,”分隔</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateInsertDataAdapter(string _dbTableName, string _dbFieldList, DbTransaction _trans, string _refreshWhere)
        {
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                // An empty or '*' list becomes the full bracketed column list before the insert
                // adapter is built.
                _dbFieldList = GetFieldList(_dbTableName, _trans);
            }
            return CreateInsertDataAdapter(_dbTableName, _dbFieldList, null, null, _trans, _refreshWhere);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dtFieldList, string _asFieldList, DbTransaction _trans, string _refreshWhere)
        {
            return CreateUpdateDataAdapter(_dbTableName, _dtFieldList, _asFieldList, null, _trans, _refreshWhere);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dbFieldList">数据位段列表，多个使用“,”分隔</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dbFieldList, DbConnection _conn, DbTransaction _trans, string _refreshWhere)
        {
            if (_dbFieldList == null || _dbFieldList.Trim() == "" || _dbFieldList.Trim() == "*")
            {
                _dbFieldList = GetFieldList(_dbTableName, _trans);
            }
            return CreateUpdateDataAdapter(_dbTableName, _dbFieldList, null, _conn, _trans, _refreshWhere);
        }
        /// <summary>
        /// 创建数据更新器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateUpdateDataAdapter(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _refreshWhere)
        {
            // Maps the fields through the as-list. The SELECT has no WHERE; here it describes the
            // columns for the command builder and serves as the adapter's read command.
            string dbFields = ConvertDtListToAsList(_dtFieldList, _asFieldList);
            string strSql = string.Format(" SELECT {0} FROM {1} ", dbFields, _dbTableName);

            if (_trans != null)
            {
                _conn = _trans.Connection;
            }

            DbDataAdapter objAdapter = CreateDataAdapter(strSql, _conn);
            objAdapter.TableMappings.Add("Table", _dbTableName);
            // AddWithKey gives the builder key information; without a key or unique column the
            // builder cannot produce UPDATE and DELETE commands.
            objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            if (_trans != null)
            {
                objAdapter.SelectCommand.Transaction = _trans;
            }

            // The Get*Command calls build INSERT, UPDATE and DELETE commands from the SELECT's
            // schema at this point and store them on the adapter.
            DbCommandBuilder builder = CreateCommandBuilder(objAdapter, _conn);
            objAdapter.InsertCommand = builder.GetInsertCommand();
            objAdapter.UpdateCommand = builder.GetUpdateCommand();
            objAdapter.DeleteCommand = builder.GetDeleteCommand();

            // Each generated command gets the transaction. On SqlClient, a command on a connection
            // with a pending local transaction fails unless it carries that transaction.
            if (_trans != null)
            {
                objAdapter.SelectCommand.Transaction = _trans;
                objAdapter.InsertCommand.Transaction = _trans;
                objAdapter.DeleteCommand.Transaction = _trans;
                objAdapter.UpdateCommand.Transaction = _trans;
            }

            if (!string.IsNullOrEmpty(_refreshWhere))
            {
                // With a refresh condition the insert becomes a two-statement batch, 'INSERT
                // ...;SELECT fields FROM table WHERE (cond)', which the adapter runs for each
                // added row.
                DbCommand cmd = CreateCommand(objAdapter.InsertCommand.CommandText + ";" + string.Format("SELECT {0} FROM {1} WHERE ({2})", dbFields, _dbTableName, _refreshWhere), _conn, _trans);
                if (_trans != null)
                {
                    cmd.Transaction = _trans;
                }
                // The insert's parameters are copied in the connection's own provider (PostgreSQL too).
                foreach (DbParameter para in objAdapter.InsertCommand.Parameters)
                {
                    // Each parameter is cloned because a parameter object can belong to only one
                    // collection, and the originals stay on the builder's insert command.
                    cmd.Parameters.Add(((ICloneable)para).Clone());
                }

                // The where names a whole bill, whose first row would be read back into every
                // inserted line (and clash on its key): the lines keep what they were given.
                cmd.UpdatedRowSource = UpdateRowSource.None;
                objAdapter.InsertCommand = cmd;
            }
            // The adapter's commands are bound to this connection and transaction, so it must be
            // used before either is closed or ended.
            return objAdapter;
        }
        /// <summary>
        /// 创建数据插入器
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_refreshWhere">刷新数据区分</param>
        /// <returns></returns>
        public static DbDataAdapter CreateInsertDataAdapter(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _refreshWhere)
        {
            string dbFields = ConvertDtListToAsList(_dtFieldList, _asFieldList);
            // 'where 1= 0' returns no rows, only the column schema the builder needs to produce
            // the INSERT.
            string strSql = string.Format(" SELECT {0} FROM {1} where 1= 0 ", dbFields, _dbTableName);

            if (_trans != null)
            {
                _conn = _trans.Connection;
            }

            DbDataAdapter objAdapter = CreateDataAdapter(strSql, _conn);
            objAdapter.TableMappings.Add("Table", _dbTableName);
            DbCommandBuilder builder = CreateCommandBuilder(objAdapter, _conn);
            objAdapter.InsertCommand = builder.GetInsertCommand();
            // UpdatedRowSource None keeps the adapter from reading any output back into the
            // inserted rows.
            objAdapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

            if (_trans != null)
            {
                objAdapter.SelectCommand.Transaction = _trans;
                // Both the schema SELECT and the INSERT are bound to the transaction.
                objAdapter.InsertCommand.Transaction = _trans;
            }

            return objAdapter;
        }

        /// <summary>
        /// 将数据字段用“OR”连接
        /// </summary>
        /// <param name="_fieldName">数据字段列名</param>
        /// <param name="_values">数据值</param>
        /// <param name="_isAddSign">是否添加引号</param>
        /// <returns></returns>
        public static string ConvertInToOr(string _fieldName, string _values, bool _isAddSign)
        {
            char[] split = { ',' };
            // The values are split on commas only; surrounding spaces stay part of each value.
            string[] strAry = _values.Split(split);
            StringBuilder sbWhere = new StringBuilder();

            foreach (string str in strAry)
            {
                if (_isAddSign)
                {
                    sbWhere.Append(" OR " + _fieldName + "=" + QuoteString(str));
                }
                else
                {
                    sbWhere.Append(" OR " + _fieldName + "=" + (str ?? ""));
                }
            }

            string strTemp = sbWhere.ToString();
            if (!string.IsNullOrEmpty(strTemp))
            {
                // Substring(3) removes ' OR' from the front and leaves a leading space. 'Id' with
                // '1,2' unquoted gives ' Id=1 OR Id=2'; quoted 'a,b' gives " Id='a' OR Id='b'". An
                // empty _values still yields one term: ' Id=' unquoted or " Id=''" quoted.
                return strTemp.Substring(3);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 重新刷新数据表树型表分支下的次序编号
        /// </summary>        
        /// <param name="_parentId">父节点ID</param>
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父键列名</param>
        /// <param name="_sortColName">排序列名</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        public static void RefreshTreeChildNodeIdx(string _parentId, string _tableName, string _primaryColName, string _parentColName, string _sortColName, string _refreshWhere, DbTransaction _trans)
        {
            // An optional extra condition is joined to the parent match with ' and '.
            string strWhere = !string.IsNullOrEmpty(_refreshWhere) ? " and " + _refreshWhere : "";

            // Reads the siblings under _parentId, ordered by their current sort value; rtrim on
            // the parent column lets fixed-width padded values match the quoted id.
            DataTable dt = Select(string.Format("select {0}, {1}, {2} from {3} where rtrim({1})={4} {5} order by {2}", _primaryColName, _parentColName, _sortColName, _tableName, QuoteString(_parentId), strWhere), _trans, true).Table;
            string dbField = string.Format("{0},{1},{2}", _primaryColName, _parentColName, _sortColName);
            // The adapter covers only the key, parent and sort columns, and its builder updates
            // rows by the loaded key.
            DbDataAdapter dda = CreateUpdateDataAdapter(_tableName, dbField, _trans, null);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Renumbers in steps of 100: three siblings sorted 5, 250, 260 become 100, 200,
                // 300. Ties keep the order the database returned.
                dt.Rows[i][_sortColName] = 100 * (i + 1);
            }

            // Writes the new sort values inside the caller's transaction.
            dda.Update(dt);
        }
        /// <summary>
        /// 重新刷新数据表树型节点数据
        /// </summary>        
        /// <param name="_tableName">数据库表名</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_sortColName">排序列名</param>
        /// <param name="_where">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        public static void RefreshTreeChildNodeIdx(string _tableName, string _primaryColName, string _sortColName, string _where, DbTransaction _trans)
        {
            // _where is required and written straight after WHERE. The rows it selects are
            // renumbered as one list in the same steps of 100.
            DataTable dt = Select(string.Format("select {0}, {1} from {2} where {3} order by {1}", _primaryColName, _sortColName, _tableName, _where), _trans, true).Table;
            string dbField = string.Format("{0},{1}", _primaryColName, _sortColName);
            DbDataAdapter dda = CreateUpdateDataAdapter(_tableName, dbField, _trans, null);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i][_sortColName] = 100 * (i + 1);
            }

            dda.Update(dt);
        }

        /// <summary>
        /// 测试SQL数据库连接
        /// </summary>
        /// <param name="_str">链接字符串</param>
        /// <param name="_type">数据库类型</param>
        /// <returns></returns>
        public static string TestConnection(string _str, string _type)
        {
            string rValue = null;
            try
            {
                DbConnection conn;

                // Any type other than 'oracle', compared case-insensitively, is tried as a SQL
                // Server connection.
                switch (_type.ToLower())
                {
                    case "oracle":
                        conn = new System.Data.OracleClient.OracleConnection(_str);
                        break;

                    default:
                        conn = new SqlConnection(_str);
                        break;
                }

                conn.Open();
                // After opening, a 'print 1' batch is sent through Select as a round trip to the
                // server.
                Select("print 1", conn, false);
            }
            catch (Exception e)
            {
                rValue = "测试结果：测试失败!\r\n错误信息：" + e.Message;
            }
            // A null return means the test succeeded. On failure the text starts with the fixed
            // result prefix and carries the provider's message.
            return rValue;
        }
        #endregion

        #region 获得数据表结构
        /// <summary>
        /// 获得指定数据表的结构
        /// </summary>
        /// <param name="_dbTableName">数据库表名</param>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>        
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        protected static DataTable GetTableStruct(string _dbTableName, string _dtFieldList, string _asFieldList, DbConnection _conn, DbTransaction _trans)
        {
            // Maps the fields through the as-list, so the schema can be cut down to the listed
            // columns under table-side names.
            string dbFields = ConvertDtListToAsList(_dtFieldList, _asFieldList);

            DataTable dt = new DataTable(_dbTableName);

            if (_trans != null)
            {
                _conn = _trans.Connection;
            }

            string dbType = GetDbType(_conn);
            string strSql = null;

            // Each dialect's zero-row form: 'SELECT TOP 0' for SQL Server and OLE DB, 'WHERE
            // RowNum < 1' for Oracle, 'Limit 0' for SQLite and PostgreSQL. The adapter still
            // returns the full column schema.
            switch (dbType)
            {
                case "SQL":
                    strSql = string.Format("SELECT TOP 0 {0} FROM {1}", dbFields, _dbTableName);
                    break;
                case "Oracle":
                    strSql = string.Format("SELECT {0} FROM {1} WHERE RowNum < 1", dbFields, _dbTableName);
                    break;
                case "OLEDB":
                    strSql = string.Format("SELECT TOP 0 {0} FROM {1}", dbFields, _dbTableName);
                    break;
                case "SQLite":
                    strSql = string.Format("SELECT {0} FROM {1} Limit 0", dbFields, _dbTableName);
                    break;
                case "Npgsql":
                    strSql = string.Format("SELECT {0} FROM {1} Limit 0", dbFields, _dbTableName);
                    break;
            }

            DbDataAdapter objAdapter = CreateDataAdapter(strSql, _conn);

            objAdapter.TableMappings.Add("Table", _dbTableName);
            // AddWithKey adds the primary key, so rows created from this table can be matched by
            // key in GetWhereByPrimary and written through builder commands.
            objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            objAdapter.SelectCommand.CommandTimeout = 600;

            if (_trans != null)
            {
                objAdapter.SelectCommand.Transaction = _trans;
            }

            try
            {
                // Fill opens a closed connection for the call and restores its state afterwards.
                objAdapter.Fill(dt);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(m_errMessage, "GetTableStruct()", strSql, e.Message));
            }

            return dt;
        }
        #endregion

        #region 数据行操作

        #region Insert
        /// <summary>
        /// 插入数据表记录
        /// </summary>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_appendCommand"></param>
        /// <returns>ExcuteDataValue.Value表示插入影响的行数,.ErrMessage为出错信息</returns>
        protected static SQLData Insert(DataRow _row, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand)
        {
            StringBuilder dtFields = new StringBuilder("");
            StringBuilder insertValueField = new StringBuilder("");
            // One entry per column of the row, mapped through the as-list to 'db AS dt' where a
            // mapping exists.
            string[] fieldList = ConvertRowToAsList(_row, _asFieldList).Split(',');

            if (_conn == null)
            {
                _conn = _trans.Connection;
            }

            string dbType = GetDbType(_conn);

            ArrayList paras = new ArrayList();

            for (int i = 0; i < fieldList.Length; i++)
            {
                string[] item = fieldList[i].Trim().Split(' ');
                string dbField = item[0].Trim();
                string dtField = item[item.Length - 1];

                DataColumn col = _row.Table.Columns[dtField];
                // AutoIncrement columns are left to the database. Every other column goes into the
                // INSERT, with a parameter named after its DataTable column.
                if (!col.AutoIncrement)
                {
                    string strParaName = null;

                    if (dbType == "Oracle")
                    {
                        strParaName = ":" + col.ColumnName;
                    }
                    else
                    {
                        strParaName = "@" + col.ColumnName;
                    }

                    DbParameter objPara = CreateParameter(dbType, col.DataType.Name, strParaName, _row[dtField]);
                    paras.Add(objPara);
                    // dbField names the database column. Each piece starts with a comma, which
                    // Substring(1) removes.
                    dtFields = dtFields.Append("," + dbField);
                    insertValueField = insertValueField.Append("," + strParaName);
                }
            }

            // For example 'INSERT INTO Orders (user_name,Qty) Values (@Name,@Qty) ': the columns
            // use database names, and the parameters use table-side names.
            string strSql = string.Format("INSERT INTO {0} ({1}) Values ({2}) ", _row.Table.TableName, dtFields.ToString().Substring(1), insertValueField.ToString().Substring(1));

            // An appended command is joined with ';', making a batch whose result feeds Value
            // below.
            if (_appendCommand != null && _appendCommand.Trim() != "")
            {
                strSql = strSql + ";" + _appendCommand;
            }

            DbCommand cmd = CreateCommand(strSql, _conn, _trans);

            for (int i = 0; i < paras.Count; i++)
            {
                cmd.Parameters.Add(paras[i]);
            }

            SQLData excuteData = new SQLData();

            bool isTrans = true;

            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isTrans = false;
                }

                // Without an appended command Value is the affected-row count. With one it is
                // ExecuteScalar's first column of the first result, such as a key returned by a
                // trailing SELECT; Convert.ToInt32 turns a null result into 0.
                if (string.IsNullOrEmpty(_appendCommand))
                {
                    excuteData.Value = Convert.ToInt32(cmd.ExecuteNonQuery());
                }
                else
                {
                    excuteData.Value = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                throw new System.Exception(string.Format(m_errMessage, "Insert()", strSql, e.Message));
            }
            finally
            {
                if (!isTrans)
                {
                    _conn.Close();
                }
            }

            return excuteData;
        }
        #endregion

        #region GetRecNum
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_fromTag"></param>
        /// <returns></returns>
        protected static int GetRecNum(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fromTag)
        {
            // Defaults to ' from ' with its spaces. The count query keeps everything from the
            // first occurrence of the tag.
            _fromTag = string.IsNullOrEmpty(_fromTag) ? " from " : _fromTag;
            string strRecCounts = "";
            // Grouped or unioned SQL is wrapped as a derived table instead. The check is
            // case-sensitive and needs a position above 0, so only lowercase 'group by' or 'union'
            // after the start are caught.
            if (_sqlStr.IndexOf("group by") > 0 || _sqlStr.IndexOf("union") > 0)
            {
                // The connection's type name decides the SQLite form; only that branch appends a
                // LIMIT.
                if (_conn != null && _conn.GetType().Name.IndexOf("SQLite") >= 0 || (_trans != null && _conn.GetType().Name.IndexOf("SQLite") >= 0))
                {
                    // SQLite gets 'Select Count(*) from (sql limit 99999999999999) com_temp'.
                    strRecCounts = string.Format(" Select Count(*) from ({0}) com_temp", _sqlStr + " limit 99999999999999");
                }
                else
                {
                    // Elsewhere the first six characters, expected to be 'select', are replaced
                    // with 'Select top 99999999999999'; a TOP clause lets SQL Server accept an
                    // ORDER BY inside the derived table.
                    strRecCounts = string.Format(" Select Count(*) from ({0}) com_temp", "Select top 99999999999999" + _sqlStr.Substring(6));
                }
            }
            else
            {
                if (_sqlStr.ToLower().LastIndexOf("order by ") > 0)
                {
                    // Otherwise the count reuses the SQL from the tag up to the last 'order by ':
                    // 'select a from T where x=1 order by a' gives ' Select Count(*)  from T where
                    // x=1 '.
                    strRecCounts = " Select Count(*) " + _sqlStr.Substring(_sqlStr.ToLower().IndexOf(_fromTag), (_sqlStr.ToLower().LastIndexOf("order by ") - _sqlStr.ToLower().IndexOf(_fromTag)));
                }
                else
                {
                    strRecCounts = " Select Count(*) " + _sqlStr.Substring(_sqlStr.ToLower().IndexOf(_fromTag));
                }
            }

            SQLData objData = null;
            // The parameters are passed along, so placeholders in the WHERE still bind; neither
            // read asks for key information.
            if (_trans != null)
            {
                objData = Select(strRecCounts, _parameters, _trans, false);
            }
            else
            {
                objData = Select(strRecCounts, _parameters, _conn, false);
            }

            // A null Value is reported by throwing with ErrMessage; otherwise Value is converted
            // to int.
            if (objData.Value == null)
            {
                throw new Exception(objData.ErrMessage);
            }

            return Convert.ToInt32(objData.Value);
        }
        #endregion

        #endregion

        #region 复合操作

        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_parentCN">父节点列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_refreshWhere">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_appendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        protected static TreeRowData InsertTreeRow<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans, string _appendCommand) where S : class,new()
        {
            // Inserts through the caller's transaction only, taking its connection.
            Insert(_row, _asFieldList, null, _trans, _appendCommand);

            if (!string.IsNullOrEmpty(_sortCN))
            {
                // When a sort column is named, the new row's siblings under its parent value are
                // renumbered 100, 200, 300 in the database.
                RefreshTreeChildNodeIdx(_row[_parentCN].ToString(), _row.Table.TableName, _primaryCN, _parentCN, _sortCN, _refreshWhere, _trans);
            }

            // Converts the in-memory row; sort values written by the renumbering are not copied
            // back into it.
            return Table.ConvertRowToTreeRow<S>(_row, _typeCN, _primaryCN, _textCN, _parentCN, _tipCN, _sortCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, true);
        }
        /// <summary>
        /// 插入数据表一行数据带返回TreeRow类型
        /// </summary>
        /// <typeparam name="S">列对应的数据类型</typeparam>
        /// <param name="_row">要保存的数据行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <param name="_primaryCN">主键列</param>
        /// <param name="_textCN">文本列</param>
        /// <param name="_sortCN">排序列</param>
        /// <param name="_tipCN">提示文本列</param>
        /// <param name="_typeCN">类型列</param>
        /// <param name="_folderCN">文件类型文件夹时的图标列</param>
        /// <param name="_checkCN">复选框列</param>
        /// <param name="_iconExpandedCN">展开时的图标列</param>
        /// <param name="_iconCollapsedCN">收缩时的图标列</param>
        /// <param name="_statusCN">状态列</param>
        /// <param name="_where">刷新条件</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <param name="_appendCommand">插入数据追加的命令语句，多条SQL语句请使用';'进行分隔</param>
        /// <returns></returns>
        protected static TreeRowData InsertTreeRowNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _where, DbTransaction _trans, string _appendCommand) where S : class,new()
        {
            // Inserts through the transaction, running the appended command in the same batch when
            // one is given.
            Insert(_row, _asFieldList, null, _trans, _appendCommand);

            if (!string.IsNullOrEmpty(_sortCN))
            {
                // _where is pasted straight after WHERE, so it must be a non-empty condition when
                // a sort column is named.
                RefreshTreeChildNodeIdx(_row.Table.TableName, _primaryCN, _sortCN, _where, _trans);
            }

            return Table.ConvertRowToTreeRow<S>(_row, _typeCN, _primaryCN, _textCN, null, _tipCN, _sortCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, true);
        }

        #endregion

        #region 字符串处理
        /// <summary>
        /// 表转换为AS列表
        /// </summary>
        /// <param name="_dt">转换的表</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <returns>返回表的字段，形成的AS列表</returns>
        protected static string ConvertTableToAsList(DataTable _dt, string _asFieldList)
        {
            StringBuilder dtFields = new StringBuilder("");

            for (int i = 0; i < _dt.Columns.Count; i++)
            {
                dtFields.Append("," + _dt.Columns[i].ColumnName);
            }

            // Joins every column name and maps it: columns Id and Name with as-list 'user_id
            // id,user_name name' give 'user_id AS Id,user_name AS Name'.
            return ConvertDtListToAsList(dtFields.ToString().Substring(1), _asFieldList);
        }
        /// <summary>
        /// 行转换为AS列表
        /// </summary>
        /// <param name="_row">转换的行</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <returns>返回行的字段，形成的AS列表</returns>
        protected static string ConvertRowToAsList(DataRow _row, string _asFieldList)
        {
            StringBuilder dtFields = new StringBuilder("");

            for (int i = 0; i < _row.Table.Columns.Count; i++)
            {
                dtFields.Append("," + _row.Table.Columns[i].ColumnName);
            }

            // Same as ConvertTableToAsList but over the row's table; Update and Insert split this
            // result on ','.
            return ConvertDtListToAsList(dtFields.ToString().Substring(1), _asFieldList);
        }

        /// <summary>
        /// 将字段列表转换为AS字段列表形式
        /// </summary>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <returns></returns>
        protected static string ConvertDtListToAsList(string _dtFieldList, string _asFieldList)
        {
            // Without an as-list the table list is returned as it is, null included.
            if (_asFieldList == null || _asFieldList.Trim() == "")
            {
                return _dtFieldList;
            }

            // When the table list is empty or '*', the as-list itself becomes the select list.
            if (_dtFieldList == null || _dtFieldList.Trim() == "" || _dtFieldList == "*")
            {
                return _asFieldList;
            }

            // The as-list is lowercased before it is indexed, so database names come out lowercase
            // while table names keep their case.
            Hashtable asFieldNames = ConvertAsFieldListToHashTable(_asFieldList.ToLower());

            string[] fieldList = _dtFieldList.Split(',');

            StringBuilder dbFieldList = new StringBuilder("");

            for (int i = 0; i < fieldList.Length; i++)
            {
                string name = fieldList[i].Trim().ToLower();

                // Table fields missing from the as-list are dropped: 'Id,Name,Note' with mappings
                // for id and name gives 'user_id AS Id,user_name AS Name'. At least one field must
                // match, because Substring(1) of an empty result throws.
                if (asFieldNames.ContainsKey(name))
                {
                    dbFieldList.Append("," + asFieldNames[name].ToString() + " AS " + fieldList[i].Trim());
                }
            }

            return dbFieldList.ToString().Substring(1);
        }

        /// <summary>
        ///  将AS字段列表转换为字典
        /// </summary>
        /// <param name="_asFieldList"></param>
        /// <returns></returns>
        protected static Hashtable ConvertAsFieldListToHashTable(string _asFieldList)
        {
            string[] strFields = _asFieldList.Split(',');
            string[] item;

            Hashtable ht = new Hashtable();

            for (int i = 0; i < strFields.Length; i++)
            {
                item = strFields[i].Trim().Split(' ');
                // Each item is split on single spaces; the last token is the key (table name) and
                // the first the value (database name). 'user_name AS name' and 'user_name name'
                // both map name to user_name. A repeated key makes Hashtable.Add throw.
                ht.Add(item[item.Length - 1].Trim(), item[0].Trim());
            }

            return ht;
        }
        /// <summary>
        /// 将字段列表以“,”分隔转换为数据库字段列表
        /// </summary>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <returns></returns>
        protected static string ConvertStringToDbFields(string _dtFieldList, string _asFieldList)
        {
            Hashtable asFieldNames = ConvertAsFieldListToHashTable(_asFieldList.ToLower());
            StringBuilder dbFieldList = new StringBuilder("");

            // '*' lists every mapped database name in Hashtable order, which need not follow the
            // as-list order.
            if (_dtFieldList == "*")
            {
                foreach (string f in asFieldNames.Values)
                {
                    dbFieldList.Append("," + f);
                }
            }
            else
            {
                // Table fields are lowercased before lookup, since the keys were lowercased too.
                // Unmapped fields are dropped.
                string[] fields = _dtFieldList.ToLower().Split(',');
                foreach (string f in fields)
                {
                    if (asFieldNames.ContainsKey(f.Trim()))
                    {
                        dbFieldList.Append("," + asFieldNames[f.Trim()].ToString());
                    }
                }
            }

            return dbFieldList.ToString().Substring(1);
        }
        /// <summary>
        /// 将字段列表以“,”分隔转换为as列表
        /// </summary>
        /// <param name="_dtFieldList">数据表字段列表（为空默认为*）</param>
        /// <param name="_asFieldList">数据库字段列表，多个使用“,”分隔 AS(数据表名 数据库表字段名，...)，数据表字段名 可为 * ，数据库表字段名可为 '' 为空查询，字段名只使用小写英文及数据（可为空为默认）</param>
        /// <returns></returns>
        protected static string ConvertStringToAsList(string _dtFieldList, string _asFieldList)
        {
            Hashtable asFieldNames = ConvertAsFieldListToHashTable(_asFieldList.ToLower());
            string dbFieldList = "";

            if (_dtFieldList == "*")
            {
                dbFieldList = _asFieldList;
            }
            else
            {
                string[] fields = _dtFieldList.ToLower().Split(',');
                foreach (string f in fields)
                {
                    if (asFieldNames.ContainsKey(f.Trim()))
                    {
                        // Each field is lowercased but keeps its spacing: 'Name, Qty' with
                        // name→user_name and qty→qty_col gives 'user_name as name,qty_col as
                        // qty'.
                        dbFieldList = dbFieldList + "," + asFieldNames[f.Trim()].ToString() + " as " + f;
                    }
                }
            }

            // The leading comma is cut, except when the '*' case returned the as-list unchanged.
            if (dbFieldList != "" && dbFieldList != _asFieldList)
            {
                dbFieldList = dbFieldList.Substring(1);
            }

            return dbFieldList;
        }

        /// <summary>
        /// 通过数据行的主键获得数据查询条件
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <returns>返回查询的条件</returns>
        protected static string GetWhereByPrimary(DataRow _row)
        {
            // Uses the table's PrimaryKey columns; composite keys give one condition per column
            // joined with AND.
            DataColumn[] dcols = _row.Table.PrimaryKey;
            string filter = "";

            foreach (DataColumn dcol in dcols)
            {
                string name = dcol.ColumnName;
                string key = null;

                // Original values are used when present, so a row whose key was edited, or a
                // deleted row with no current version, is still found by its stored key.
                if (_row.HasVersion(DataRowVersion.Original))
                {
                    key = _row[name, DataRowVersion.Original].ToString();
                }
                else
                {
                    key = _row[name].ToString();
                }

                // Only int keys are written bare; every other type is quoted. Keys Id=5 and
                // Code='A' give " Id = 5 AND Code = 'A'". The table needs a PrimaryKey, since
                // Substring(4) of an empty filter throws.
                if (dcol.DataType == typeof(int))
                {
                    filter = filter + " AND " + name + " = " + key;
                }
                else
                {
                    filter = filter + " AND " + name + " = " + QuoteString(key);
                }
            }

            return filter.Substring(4);
        }

        /// <summary>
        /// 将文本值转换为SQL字符串常量
        /// </summary>
        /// <param name="_value">文本值</param>
        /// <returns></returns>
        private static string QuoteString(string _value)
        {
            // Doubles each single quote and wraps the result in quotes: it's becomes 'it''s', and
            // null becomes ''.
            return "'" + (_value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="_value">被判断的值</param>
        /// <returns></returns>
        public static bool IsEmpty(object _value)
        {
            return Table.IsEmpty(_value);
        }

        /// <summary>
        /// 判断是否为顶级节点
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_rootValue"></param>
        /// <returns></returns>
        public static bool IsTop(object _value, object _rootValue)
        {
            // A null root counts as the empty string. A value is top-level when it is empty or its
            // text equals the root's, as with parent 0 and root 0.
            _rootValue = _rootValue == null ? "" : _rootValue;
            if (IsEmpty(_value))
            {
                return true;
            }
            if (_value.ToString() == _rootValue.ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拷贝参数
        /// </summary>
        /// <param name="_parameters">拷贝的参数</param>
        /// <returns></returns>
        protected static List<DbParameter> CopyParameters(List<DbParameter> _parameters)
        {
            // Copies the parameters without attaching them to any command, lowercasing each name.
            return CopyParameters(null, _parameters, true);
        }
        /// <summary>
        /// 拷贝参数
        /// </summary>
        /// <param name="_cmd">目标对象命令</param>
        /// <param name="_parameters">拷贝的参数</param>
        /// <returns>返回拷贝后的参数</returns>
        protected static List<DbParameter> CopyParameters(DbCommand _cmd, List<DbParameter> _parameters)
        {
            return CopyParameters(_cmd, _parameters, false);
        }

        /// <summary>
        /// 拷贝参数
        /// </summary>
        /// <param name="_cmd">目标对象命令</param>
        /// <param name="_parameters">拷贝的参数</param>
        /// <param name="_isConvertLower"></param>
        /// <returns>返回拷贝后的参数</returns>
        protected static List<DbParameter> CopyParameters(DbCommand _cmd, List<DbParameter> _parameters, bool _isConvertLower)
        {
            // A null list returns null and leaves the command untouched.
            if (_parameters == null)
            {
                return null;
            }

            List<DbParameter> objList = new List<DbParameter>();

            foreach (DbParameter para in _parameters)
            {
                DbParameter newPara;
                string name = _isConvertLower ? para.ParameterName.ToLower() : para.ParameterName;
                string type = para.GetType().Name;

                // The provider is chosen from the parameter's runtime type name. SqlParameters
                // keep SqlDbType and TypeName; the others keep only name and value, and unknown
                // types become OleDbParameters.
                switch (type)
                {
                    case "SqlParameter":
                        SqlParameter p = para as SqlParameter;
                        newPara = new SqlParameter(name, para.Value);
                        (newPara as SqlParameter).SqlDbType = p.SqlDbType;
                        (newPara as SqlParameter).TypeName = p.TypeName;
                        break;
                    case "OracleParameter":
                        newPara = new System.Data.OracleClient.OracleParameter(name, para.Value);
                        break;
                    case "SQLiteParameter":
                        newPara = new System.Data.SQLite.SQLiteParameter(name, para.Value);
                        break;
                    case "NpgsqlParameter":
                        newPara = new Npgsql.NpgsqlParameter(name, para.Value);
                        break;
                    default:
                        newPara = new OleDbParameter(name, para.Value);
                        break;
                }

                // A null command just returns the copies; otherwise each copy is also added to it.
                if (_cmd != null)
                {
                    _cmd.Parameters.Add(newPara);
                }

                objList.Add(newPara);
            }

            return objList;
        }
        /// <summary>
        /// 格式化SQL语句
        /// </summary>
        /// <param name="_sqlStr">待格式化的SQL语句</param>
        /// <returns>格式化后的SQL语句</returns>
        protected static string ConvertSQL(string _sqlStr)
        {
            string NewSql = "";
            // c starts as a space, so leading spaces are dropped and every run of spaces collapses
            // to one: '  select   *' becomes 'select *'.
            char c = Convert.ToChar(" ");

            for (int i = 0; i < _sqlStr.Length; i++)
            {
                if (_sqlStr[i] != ' ' || c != ' ')
                {
                    NewSql += _sqlStr[i].ToString();
                    c = _sqlStr[i];
                }
            }

            // CR LF pairs become spaces after the collapsing, so 'a\r\n b' ends up as 'a  b' with
            // two spaces. The whole result is lowercased.
            return NewSql.Replace("\r\n", " ").ToLower();
        }
        /// <summary>
        /// 分析类型返回DataAdapter
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isAddWithKey"></param>
        /// <returns></returns>
        private static DbDataAdapter CreateTablesReadDataAdapter(string _sqlStr, DbConnection _conn, bool _isAddWithKey)
        {
            // No table mapping is set, so the result sets of a multi-statement batch keep the
            // default names Table, Table1 and so on.
            DbDataAdapter objAdapter = CreateDataAdapter(_sqlStr, _conn);
            if (_isAddWithKey)
            {
                objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            }

            // The multi-table read also gets a 600-second timeout.
            objAdapter.SelectCommand.CommandTimeout = 600;
            return objAdapter;
        }
        /// <summary>
        /// 分析类型返回DataAdapter
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        private static DbDataAdapter CreateDataAdapter(string _sqlStr, DbConnection _conn)
        {
            // Each provider's adapter is built from the SQL and the connection cast to that
            // provider's connection type.
            string dbType = GetDbType(_conn);

            DbDataAdapter objAdapter = null;

            switch (dbType)
            {
                case "SQL":
                    objAdapter = new SqlDataAdapter(_sqlStr, _conn as SqlConnection);
                    break;
                case "Oracle":
                    objAdapter = new System.Data.OracleClient.OracleDataAdapter(_sqlStr, _conn as System.Data.OracleClient.OracleConnection);
                    break;
                case "OLEDB":
                    objAdapter = new OleDbDataAdapter(_sqlStr, _conn as OleDbConnection);
                    break;
                case "SQLite":
                    objAdapter = new System.Data.SQLite.SQLiteDataAdapter(_sqlStr, _conn as System.Data.SQLite.SQLiteConnection);
                    break;
                case "Npgsql":
                    objAdapter = new Npgsql.NpgsqlDataAdapter(_sqlStr, _conn as Npgsql.NpgsqlConnection);
                    break;
            }

            return objAdapter;
        }
        /// <summary>
        /// 分析类型创建数据命令生成器
        /// </summary>
        /// <param name="_adapter">数据查询器</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>返回指定数据查询器的命令生成器</returns>
        protected static DbCommandBuilder CreateCommandBuilder(DbDataAdapter _adapter, DbConnection _conn)
        {
            // The builder is bound to the adapter and reads its SelectCommand schema when commands
            // are requested.
            string dbType = GetDbType(_conn);

            DbCommandBuilder objBuilder = null;

            switch (dbType)
            {
                case "SQL":
                    objBuilder = new SqlCommandBuilder(_adapter as SqlDataAdapter);
                    break;
                case "Oracle":
                    objBuilder = new System.Data.OracleClient.OracleCommandBuilder(_adapter as System.Data.OracleClient.OracleDataAdapter);
                    break;
                case "OLEDB":
                    objBuilder = new OleDbCommandBuilder(_adapter as OleDbDataAdapter);
                    break;
                case "SQLite":
                    objBuilder = new System.Data.SQLite.SQLiteCommandBuilder(_adapter as System.Data.SQLite.SQLiteDataAdapter);
                    break;
                case "Npgsql":
                    objBuilder = new Npgsql.NpgsqlCommandBuilder(_adapter as Npgsql.NpgsqlDataAdapter);
                    break;
            }

            return objBuilder;
        }

        /// <summary>
        /// 分析类型返回Command
        /// </summary>
        /// <param name="_sqlStr">sql语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库连接事物</param>
        /// <returns></returns>
        protected static DbCommand CreateCommand(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            // Picks the provider's command class from GetDbType; the connection is cast to the
            // matching connection type.
            string dbType = GetDbType(_conn);
            DbCommand objCmd = null;

            switch (dbType)
            {
                case "SQL":
                    objCmd = new SqlCommand(_sqlStr, _conn as SqlConnection);
                    break;
                case "Oracle":
                    objCmd = new System.Data.OracleClient.OracleCommand(_sqlStr, _conn as System.Data.OracleClient.OracleConnection);
                    break;
                case "OLEDB":
                    objCmd = new OleDbCommand(_sqlStr, _conn as OleDbConnection);
                    break;
                case "SQLite":
                    objCmd = new System.Data.SQLite.SQLiteCommand(_sqlStr, _conn as System.Data.SQLite.SQLiteConnection);
                    break;
                case "Npgsql":
                    objCmd = new Npgsql.NpgsqlCommand(_sqlStr, _conn as Npgsql.NpgsqlConnection);
                    break;
            }

            if (_trans != null)
            {
                // The transaction is attached here, so callers need not set it on the command
                // themselves.
                objCmd.Transaction = _trans;
            }

            return objCmd;
        }

        /// <summary>
        /// 分析类型返回参数
        /// </summary>
        /// <param name="_dbtype">数据库类型</param>
        /// <param name="_type">参数类型</param>
        /// <param name="_name">参数名称</param>
        /// <param name="_value">参数值</param>
        /// <returns></returns>
        protected static DbParameter CreateParameter(string _dbtype, string _type, string _name, object _value)
        {
            DbParameter para = null;
            // _type is the CLR type name, such as 'Byte[]' for binary columns, lowercased before
            // comparison.
            _type = _type.ToLower();

            switch (_dbtype)
            {
                case "SQL":
                    if (_type == "byte[]")
                    {
                        // On SQL Server binary values get a VarBinary-typed parameter; the value
                        // is assigned at the end.
                        para = new SqlParameter(_name, SqlDbType.VarBinary);
                    }
                    else
                    {
                        para = new SqlParameter(_name, _value);
                    }
                    break;
                case "Oracle":
                    if (_type == "byte[]")
                    {
                        // These branches pass the SqlDbType enum value through the object-valued
                        // constructor. As in every branch, the value is then overwritten at the
                        // end.
                        para = new System.Data.OracleClient.OracleParameter(_name, (object)SqlDbType.VarBinary);
                    }
                    else
                    {
                        para = new System.Data.OracleClient.OracleParameter(_name, _value);
                    }
                    break;
                case "SQLite":
                    if (_type == "byte[]")
                    {
                        para = new System.Data.SQLite.SQLiteParameter(_name, (object)SqlDbType.VarBinary);
                    }
                    else
                    {
                        para = new System.Data.SQLite.SQLiteParameter(_name, _value);
                    }
                    break;
                case "OLEDB":
                    if (_type == "byte[]")
                    {
                        para = new OleDbParameter(_name, (object)SqlDbType.VarBinary);
                    }
                    else
                    {
                        para = new OleDbParameter(_name, _value);
                    }
                    break;
                case "Npgsql":
                    if (_type == "byte[]")
                    {
                        para = new Npgsql.NpgsqlParameter(_name, (object)SqlDbType.VarBinary);
                    }
                    else
                    {
                        para = new Npgsql.NpgsqlParameter(_name, _value);
                    }
                    break;
            }

            // Every branch's parameter receives _value here, which replaces whatever the
            // constructor was given.
            para.Value = _value;

            return para;
        }

        /// <summary>
        /// 获得数据源类型
        /// </summary>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        protected static string GetDbType(DbConnection _conn)
        {
            // The checks run in this order, and anything unmatched, null included, is reported as
            // 'OLEDB'. The strings returned here are the keys that every provider switch in this
            // class uses.
            if (_conn is SqlConnection)
            {
                return "SQL";
            }
            else if (_conn is System.Data.OracleClient.OracleConnection)
            {
                return "Oracle";
            }
            else if (_conn is System.Data.SQLite.SQLiteConnection)
            {
                return "SQLite";
            }
            else if (_conn is Npgsql.NpgsqlConnection)
            {
                return "Npgsql";
            }
            else
            {
                return "OLEDB";
            }
        }

        /// <summary>
        /// 获得字段列表
        /// </summary>
        /// <param name="_dt">数据表</param>
        /// <returns></returns>
        private static string GetFields(DataTable _dt)
        {
            // A null table yields '*', which makes CreateUpdateDataAdapter fall back to all
            // columns of the database table.
            if (_dt == null)
            {
                return "*";
            }

            StringBuilder fieldList = new StringBuilder();

            foreach (DataColumn c in _dt.Columns)
            {
                // Column names are joined unbracketed, so the adapter's SELECT uses them exactly
                // as they appear in the DataTable.
                fieldList.Append("," + c.ColumnName);
            }

            return fieldList.ToString().Substring(1);
        }
        #endregion

        #endregion

        #endregion
    }
}

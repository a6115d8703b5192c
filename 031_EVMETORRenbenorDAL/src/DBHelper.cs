/*
 * Runs SQL Server queries, commands, stored procedures and transactions through static methods
 * that share one ConnectionString. SetSqlConn must succeed first: it opens the shared _conn, which
 * GetSpid and ReOpenConnect use, and stores the ConnectionString from which most other methods
 * open a short-lived connection per call. Most text commands pass through PrepareCommand, which
 * sets the connection, text, optional transaction, command type, a 300-second timeout and the
 * parameters to send. Transaction helpers either open their own connection and transaction or run
 * on an IDbTransaction the caller owns and finishes. The paging helpers wrap a caller's SELECT in
 * one batch that returns a row count, the rows and optional column sums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.ElectronicScale;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using EVMETOR.Renbenor.Common.Utils;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary> 
    /// DBHelper 的摘要说明
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// ConnectionString
        /// </summary>
        public static String ConnectionString
        {
            // Stays null until SetSqlConn succeeds, so every method that builds its own
            // SqlConnection from it depends on SetSqlConn having run first.
            get;
            private set;
        }
        /// <summary>
        /// 数据库连接对象
        /// </summary>
        private static SqlConnection _conn = null;

        #region 打开/关闭数据库数据源连接
        /// <summary>
        /// 打开数据库数据源连接
        /// </summary>
        /// <param name="ServerName">系统库-数据库所在服务器的IP地址</param>
        /// <param name="DbUser">系统库-数据库连接账号</param>
        /// <param name="DbPass">系统库-数据库连接密码</param>
        /// <param name="DbName">系统库-数据库库名</param>
        /// <param name="ServerPort">系统库-数据库服务监听端口</param>
        /// <returns>连接成功(true);连接失败(false)</returns>
        public static bool SetSqlConn(string ServerName, string ServerPort, string DbName,
                               string DbUser, string DbPass, string AppId)
        {
            try
            {
                // Builds the string used for the shared _conn. ServerPort must be non-null,
                // because GetConnectString trims it.
                string cs = DBHelper.GetConnectString(ServerName, ServerPort, DbName, DbUser, DbPass, AppId);
                if (cs == null)
                {
                    throw new Exception("未指定数据库连接参数！");
                }
                //如果连接存在,关闭原来的连接
                CloseSqlConn();
                // Any previous shared connection is closed first, so only one shared connection is
                // held at a time. An Open failure here goes to the catch below, which logs and
                // rethrows.
                _conn = new SqlConnection(cs);
                /***** Open Connection *****/
                _conn.Open();
                /** 设置连接字符串(.NET) **/
                string u = DbUser;
                string p = DbPass;
                // 1433 is the SQL Server default port, so it is left out of the data source. Any
                // other port is appended after a comma: server "db1" with port "1500" gives
                // "db1,1500".
                string ss = ServerPort.Trim().Equals("1433") ? ServerName : ServerName + "," + ServerPort;
                // This second string, not the one given to _conn, becomes ConnectionString for all
                // per-call connections. It enables MARS, does not persist the password, and
                // appends "_app" to the application name, so per-call sessions carry a different
                // Application Name than _conn.
                ConnectionString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name={4}",
                    ss,
                    DbName, u, p, AppId + "_app");
                // The result is the state of the shared connection after Open returned; an Open
                // failure reaches the caller as an exception, not as false.
                bool isOpen = false;
                if (_conn.State == ConnectionState.Open)
                {
                    isOpen = true;
                }
                return isOpen;
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so callers must handle the exception; a failed connect does
                // not come back as false.
                Logger.Instance.Error(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 关闭数据库数据源连接
        /// </summary>
        /// <returns>连接关闭成功(true);连接关闭失败(false)</returns>
        public static bool CloseSqlConn()
        {
            // No shared connection yet counts as already closed.
            if (_conn == null)
            {
                return true;
            }
            try
            {
                // If the connection object is open, close it.
                if (_conn.State != ConnectionState.Closed)
                {
                    _conn.Close();
                }
            }
            catch (InvalidOperationException ioe)
            {
                throw ioe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The result reflects the state after the close attempt. Exceptions from Close go to
            // the caller instead of producing false.
            if (_conn.State == ConnectionState.Closed)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取数据库连接串
        /// </summary>
        public static string GetConnectString(string ServerName, string ServerPort, string DbName,
            string DbUser, string DbPass, string AppId)
        {
            // Each part is trimmed before it is joined, and Workstation ID comes from the local
            // host name. For example, ServerName " db1 " with port "2433" gives "Data
            // Source=db1,2433;Initial Catalog=...". Both branches produce the same keys and differ
            // only in the data source.
            string cs = string.Empty;
            if (ServerPort.Trim().Equals("1433"))
            {
                cs = "Data Source=" + ServerName.Trim() + ";Initial Catalog=" + DbName.Trim() +
                          ";User ID=" + DbUser.Trim() + ";Password=" + DbPass.Trim()+";MultipleActiveResultSets=true;Workstation ID= " + Dns.GetHostName().Trim()
                          + ";Application Name=" + AppId;
            }
            else
            {
                cs = "Data Source=" + ServerName.Trim() + "," + ServerPort.Trim() + ";Initial Catalog=" + DbName.Trim() +
                             ";User ID=" + DbUser.Trim() + ";Password=" + DbPass.Trim() + ";MultipleActiveResultSets=true;Workstation ID= " + Dns.GetHostName().Trim()
                             + ";Application Name=" + AppId;
            }
            return cs;
        }
        /// <summary>
        /// 测试是否可以连接数据库
        /// </summary>
        /// <param name="ServerName">数据库服务器IP</param>
        /// <param name="ServerPort">数据库服务器端口</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="DbUser">数据库连接用户名</param>
        /// <param name="DbPass">数据库连接密码</param>
        /// <param name="AppId">应用标识</param>
        /// <returns>实例连接情况</returns>
        public static bool TestConnect(string ServerName, string ServerPort, string DbName,
                               string DbUser, string DbPass, string AppId)
        {
            // Uses its own throwaway connection, so neither the shared _conn nor ConnectionString
            // changes. A caller can check credentials before calling SetSqlConn.
            try
            {
                string cs = DBHelper.GetConnectString(ServerName, ServerPort, DbName, DbUser, DbPass, AppId);
                if (cs == null)
                {
                    throw new Exception("未指定数据库连接参数！");
                }
                //如果连接存在且未关闭，则先关闭连接
                SqlConnection nsc = new SqlConnection(cs);
                if (nsc.State == ConnectionState.Open)
                {
                    nsc.Dispose();
                }
                // Wrong credentials or an unreachable server make Open throw, and the catch
                // rethrows, so failures arrive as exceptions rather than false.
                nsc.Open();
                bool isOpen = false;
                if (nsc.State == ConnectionState.Open)
                {
                    isOpen = true;
                }
                // Closed before returning, so the test leaves no open connection behind.
                nsc.Close();
                return isOpen;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 数据库连接情况
        /// <summary>
        /// 可判断数据库实例是否连接
        /// </summary>
        /// <returns>连接异常(false);连接正常(true)</returns>
        public static bool DbConnect()
        {
            try
            {
                // Goes through the one-argument GetSingle, which turns every exception into null,
                // so any connection or query failure yields false here. It checks a fresh
                // connection built from ConnectionString, not the shared _conn.
                string strSql = " select 1";
                object obj = DBHelper.GetSingle(strSql);
                if (obj == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 重连数据库
        /// </summary>
        public static bool ReOpenConnect()
        {
            // Returns false only when SetSqlConn has never created a shared connection.
            if (_conn == null)
            {
                return false;
            }
            // Only the Closed and Broken states trigger Open, and an Open failure goes to the
            // caller. Open, Connecting or Executing connections return true without any action.
            if (_conn.State == ConnectionState.Closed || _conn.State == ConnectionState.Broken)
            {
                _conn.Open();
            }
            return true;
        }
        #endregion

        #region 库表结构查询方法
        /// <summary>
        /// 查询表的某个列是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <returns>列存在(true);列不存在(false)</returns>
        public static bool ColumnExists(string tableName, string columnName)
        {
            // object_id resolves the table name, and a missing table gives NULL, so no row matches
            // and the count is 0.
            string strSql = "select count(1) from syscolumns "
                            + "where [id]=object_id(@tableName) and [name]=@columnName";
            object obj;
            // GetSingle with parameters logs only SqlException itself; any other exception is
            // caught here, and both cases lead to false.
            try
            {
                obj = GetSingle(strSql, new SqlParameter("@tableName", tableName), new SqlParameter("@columnName", columnName));
            }
            catch (Exception)
            {
                obj = null;
            }
            if (obj == null)
            {
                return false;
            }
            return Convert.ToInt32(obj) > 0;
        }
        /// <summary>
        /// 表最大ID查询
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <param name="TableName">表名称</param>
        /// <returns>表最大ID值</returns>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // The names are joined straight into the SQL text. The query returns the current
            // maximum plus one, e.g. 41 gives 42. An empty table gives NULL + 1 = NULL, which
            // GetSingle maps to null, so the result is 1.
            string strSql = "select max(" + FieldName + ") + 1 from " + TableName;
            object obj = GetSingle(strSql);
            // The one-argument GetSingle also returns null when the query fails, e.g. for an
            // unknown table name, so that case returns 1 as well.
            if (obj == null)
            {
                return 1;
            }
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="TableName">表名称</param>
        /// <returns>存在(true);不存在(false)</returns>
        public static bool TabExists(string TableName)
        {
            // The name is wrapped in brackets inside the SQL, so object_id treats it as one
            // identifier: "Order Detail" becomes [Order Detail], and "dbo.T" becomes [dbo.T], a
            // table literally named "dbo.T". IsUserTable leaves out views and system tables.
            string strSql = "select count(1) from sysobjects where id = object_id(N'[' + @TableName + N']') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
            object obj;
            try
            {
                obj = DBHelper.GetSingle(strSql, new SqlParameter("@TableName", TableName));
            }
            catch (Exception)
            {
                obj = null;
            }
            int cmdresult;
            // Null or DBNull counts as 0. Any other value must parse as an integer.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 库内获取数据方法

        /// <summary>
        /// Expects a query whose first column of the first row is an integer, usually a count.
        /// Query errors give null and so false, but a non-integer result such as a name makes
        /// int.Parse throw, and that is not caught.
        /// </summary>
        public static bool Exists(String strSql)
        {
            object obj = GetSingle(strSql);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as above with parameters. This GetSingle logs SqlException and returns null, so SQL
        /// errors give false, while other exceptions reach the caller.
        /// </summary>
        public static bool Exists(String strSql, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 获取DataSet
        /// <summary>
        /// Every exception becomes null, so callers cannot tell a failed query from an empty or
        /// NULL result.
        /// </summary>
        public static object GetSingle(String SQLString)
        {
            try
            {
                // The literal null reaches the params overload as a null array, which
                // PrepareCommand accepts as "no parameters".
                return GetSingle(SQLString, null);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 执行一条查询语句
        /// </summary>
        /// <param name="cmdText">查询语句</param>
        /// <param name="parms">sql参数</param>
        public static object GetSingle(String cmdText, params SqlParameter[] parms)
        {
            // Opens a new pooled connection from ConnectionString for each call and disposes it
            // when the using block ends.
            object obj = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DBHelper.PrepareCommand(cmd, conn, null, cmdText, parms, CommandType.Text);
                    // ExecuteScalar returns the first column of the first row, ignores all other
                    // rows and columns, and gives null when there are no rows.
                    obj = cmd.ExecuteScalar();
                    // Clearing detaches the caller's SqlParameter objects, since a SqlParameter
                    // can belong to only one parameter collection at a time; the caller can then
                    // reuse them in another command.
                    cmd.Parameters.Clear();
                }
            }
            catch (SqlException ex)
            {
                Logger.Instance.Error(cmdText, ex);
            }
            // DBNull is normalized to null, so a SQL NULL and an empty result look the same to
            // callers.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                return null;
            }
            return obj;
        }

        /// <summary>
        /// 取得数据集
        /// </summary>
        public static DataSet GetDataSet(String SQLString, string tableName)
        {
            // The wrapped overload takes the table name first and the SQL second, the reverse of
            // this overload, so arguments are swapped on purpose.
            try
            {
                return GetDataSet(tableName, SQLString, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取得数据集
        /// </summary>
        public static DataSet GetDataSet(string tableName, string selectSql, params SqlParameter[] cmdParms)
        {

            DataSet ds = new DataSet();
            try
            {
                // This adapter constructor creates its own SqlConnection from ConnectionString,
                // and Fill opens and closes it itself.
                using (SqlDataAdapter command = new SqlDataAdapter(selectSql, ConnectionString))
                {
                    // PrepareCommand sets the same connection and text again, and adds the
                    // 300-second timeout and any parameters.
                    PrepareCommand(command.SelectCommand, command.SelectCommand.Connection, null, command.SelectCommand.CommandText, cmdParms,
                                   CommandType.Text);
                    command.Fill(ds);
                    command.SelectCommand.Parameters.Clear();
                }
                // Returns a DataSet with one table per result set in the batch; on any failure the
                // catch logs and returns null instead.
                return ds;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                return null;
            }

        }
        #endregion

        #region 获取DataTable
        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="SQLString">查询语句</param> 
        public static DataTable GetData(String SQLString)
        {
            try
            {
                // A pageNum of -1 selects the plain Fill, which loads every row.
                return GetData(0, -1, SQLString, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <param name="cmdParms">参数集合</param>
        public static DataTable GetData(string SQLString, params SqlParameter[] cmdParms)
        {
            try
            {
                // Errors inside the paged overload are logged there and come back as null rather
                // than an exception.
                return GetData(0, -1, SQLString, cmdParms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="selectSql">查询语句</param> 
        /// <param name="cmdParms">参数集合</param> 
        /// <param name="startIndex">起始行数</param> 
        /// <param name="pageNum">截取行数</param>   
        public static DataTable GetData(int startIndex, int pageNum, string selectSql, params SqlParameter[] cmdParms)
        {
            // Works with any startIndex when pageNum is 0 or less, because startIndex is then
            // ignored.
            try
            {
                DataTable dt = new DataTable();
                using (SqlDataAdapter command = new SqlDataAdapter(selectSql, ConnectionString))
                {
                    PrepareCommand(command.SelectCommand, command.SelectCommand.Connection, null, selectSql, cmdParms,
                                   CommandType.Text);
                    if (pageNum > 0)
                    {
                        // Fill(start, max) skips rows on the client: the server still returns the
                        // whole result. For example, startIndex 20 with pageNum 10 keeps 0-based
                        // rows 20 to 29, i.e. the 21st to 30th rows.
                        command.Fill(startIndex, pageNum, dt);
                    }
                    else
                    {
                        command.Fill(dt);
                    }
                    command.SelectCommand.Parameters.Clear();
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Logs the SQL with the error and returns null, so callers must check for null.
                Logger.Instance.Error(selectSql, ex);
                return null;
            }
        }
        #endregion

        #region 执行不带参数的查询语句

        /// <summary>
        /// 执行返回用于读取BLOB类型字段的IDataReader实例。
        /// </summary>
        /// <remarks>
        /// 注:IDataReader不能调用反回值。
        /// </remarks>
        /// <param name="cmdText">查询语句</param>  
        public static SqlDataReader GetBlobReader(String cmdText)
        {
            // The connection is not disposed here, because the returned reader owns it.
            SqlConnection conn = null;
            try
            {
                //实例化连接对象
                conn = new SqlConnection(ConnectionString);
                //实例化Command对象
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = cmdText;
                cmd.CommandType = CommandType.Text;
                conn.Open();
                // CloseConnection ties the connection's life to the reader: the caller must close
                // or dispose the reader, and that also closes the connection.
                SqlDataReader rader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return rader;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(cmdText, ex);
                // On failure the half-built connection is closed and null is returned, so callers
                // must check for null before reading.
                if (conn != null)
                {
                    conn.Close();
                }
                return null;
            }
        }

        #endregion

        #region 执行查询语句
        /// <summary>
        /// 执行sql
        /// <remarks>
        /// e.g.:  
        ///  int result = ExecuteSql(SQLString, cmdParms);
        /// </remarks>
        /// </summary>
        /// <param name="cmdText">执行"增删改"的查询语句</param> 
        /// <param name="cmdParms">执行"增删改"的查询语句的参数</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteSql(String cmdText, params SqlParameter[] cmdParms)
        {
            // Returns the affected row count, or -1 after logging any exception. ExecuteNonQuery
            // itself also returns -1 for statements that report no count, so -1 alone does not
            // prove failure.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DBHelper.PrepareCommand(cmd, conn, null, cmdText, cmdParms, CommandType.Text);
                    // The statement runs on a connection that was just opened for this call,
                    // outside any transaction.
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                // The exception is logged and not rethrown, so -1 is the only sign of failure.
                return -1;
            }
        }
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// <remarks>
        /// e.g.:  
        /// 使用方式:
        /// using (SqlConnection conn = new SqlConnection(ConnString))
        ///     {
        ///         构造this._sqldic 特定的Hashtable(key为生成器的sql gid,value为实体对象(obj))
        ///         ExecuteSqlTran(this._sqldic)
        ///     };
        /// </remarks>
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param> 		
        public static int ExecuteSqlTran(Hashtable SQLStringList)
        {
            // Keys are SQL texts and values must be SqlParameter[] (null is allowed). Hashtable
            // enumeration order is not defined, so statements may run in any order, and one SQL
            // text can appear only once.
            int count = 0;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlTransaction trans = null;
                SqlCommand cmd = conn.CreateCommand();
                try
                {
                    conn.Open();
                    // Serializable isolation holds range locks on rows read until Commit or
                    // Rollback.
                    trans = conn.BeginTransaction(IsolationLevel.Serializable);
                    foreach (DictionaryEntry myDE in SQLStringList)
                    {
                        string cmdText = myDE.Key.ToString();
                        // A value of any other type makes the cast throw, which rolls back the
                        // whole batch.
                        SqlParameter[] cmdParms = (SqlParameter[])myDE.Value;
                        PrepareCommand(cmd, conn, trans, cmdText, cmdParms, CommandType.Text);
                        count += cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    trans.Commit();

                    return count;
                }
                catch (Exception ex)
                {
                    // The logged text belongs to the statement that failed, because the single
                    // command is reused for each entry.
                    Logger.Instance.Error(cmd.CommandText, ex);
                    if (conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }
                    return -1;
                }
            }
        }
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// <remarks>
        /// e.g.:  
        /// 使用方式:
        /// using (SqlConnection conn = new SqlConnection(ConnString))
        ///     {
        ///         构造this._sqldic 特定的Hashtable(key为生成器的sql gid,value为实体对象(obj))
        ///         ExecuteSqlTran(this._sqldic)
        ///     };
        /// </remarks>
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>
        public static int ExecuteSqlTran(List<SqlTranParm> SQLStringList)
        {
            // Unlike the Hashtable overload, a list keeps the caller's order, and the same SQL
            // text may appear several times.
            int count = 0;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlTransaction trans = null;
                SqlCommand cmd = conn.CreateCommand();
                try
                {
                    conn.Open();
                    // Uses the default isolation level (READ COMMITTED on SQL Server), not the
                    // Serializable level of the Hashtable overload.
                    trans = conn.BeginTransaction();
                    // Returns the sum of affected rows across all statements on commit, or -1
                    // after rollback.
                    foreach (SqlTranParm tranParm in SQLStringList)
                    {
                        string cmdText = tranParm.CommandText;
                        SqlParameter[] cmdParms = (SqlParameter[])tranParm.Parameters;
                        PrepareCommand(cmd, conn, trans, cmdText, cmdParms, CommandType.Text);
                        count += cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    trans.Commit();
                    return count;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(cmd.CommandText, ex);
                    if (trans != null && conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }
                    return -1;
                }
            }
        }

        /// <summary>
        /// 功能：开始事务
        /// </summary>
        public static SqlTransaction BeginSQLTrans()
        {
            // The connection opened here is not closed by this method; it stays open for as long
            // as the transaction is in use.
            try
            {
                SqlConnection con = new SqlConnection(ConnectionString);
                con.Open();
                // The caller owns both objects. SqlTransaction.Connection becomes null after
                // Commit or Rollback, so the caller must keep the connection reference beforehand
                // and close it afterwards.
                return con.BeginTransaction();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。
        /// </summary>
        /// <remarks>
        /// 如果不存在一个参数，请使用另外一个重载函数.
        /// </remarks>
        /// <param name="SQLString">SQL语句</param>
        /// <param name="iTrans">DB Transaction</param>
        public static int ExecuteSql(String SQLString, IDbTransaction iTrans)
        {
            // Runs on the caller's connection and transaction, and both must be SqlClient objects
            // for the casts to succeed. The command is disposed, but the connection stays open.
            using (SqlCommand cmd = new SqlCommand(SQLString, (SqlConnection)iTrans.Connection, (SqlTransaction)iTrans))
            {
                try
                {
                    int val = cmd.ExecuteNonQuery();
                    return val;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(SQLString, ex);
                    // The bare throw keeps the original stack trace, and rolling back is left to
                    // the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <param name="cmdParms">参数集合</param>
        /// <param name="iTrans">DB Transaction</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteSql(String SQLString, SqlParameter[] cmdParms, IDbTransaction iTrans)
        {
            // Has no catch: exceptions go straight to the caller, who decides whether to roll
            // back.
            using (SqlCommand cmd = new SqlCommand())
            {
                // PrepareCommand leaves out Input parameters whose Value is null, so a NULL must
                // be passed as DBNull.Value.
                PrepareCommand(cmd, (SqlConnection)iTrans.Connection, (SqlTransaction)iTrans, SQLString, cmdParms,
                     CommandType.Text);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// cmdParms must be non-null because of ToArray. Any IDbTransaction that is not a
        /// SqlTransaction becomes null through the as cast, and no transaction is then set.
        /// </summary>
        public static int ExecuteSqlEx(String SQLString, List<SqlParameter> cmdParms, IDbTransaction iTrans)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                // Transaction handling is the same as in the overload that takes an array; only
                // the parameter container differs.
                PrepareCommand(cmd, (SqlConnection)iTrans.Connection, iTrans as SqlTransaction, SQLString,
                               cmdParms.ToArray(), CommandType.Text);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Accepts a null list, and isStore chooses between stored procedure and text. For a
        /// procedure, the SQL string is the procedure name.
        /// </summary>
        public static int ExecuteSqlEx(String SQLString, List<SqlParameter> cmdParms, IDbTransaction iTrans, bool isStore)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, (SqlConnection)iTrans.Connection, iTrans as SqlTransaction, SQLString,
                               cmdParms != null ? cmdParms.ToArray() : null, isStore ? CommandType.StoredProcedure : CommandType.Text);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 运行存储过程
        /// </summary>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, IDbTransaction objTrans)
        {
            // BuildQueryCommand already sets StoredProcedure, turns null Input or InputOutput
            // values into DBNull, and binds the caller's connection.
            SqlCommand command = BuildQueryCommand(objTrans.Connection as SqlConnection, storedProcName, parameters);
            command.Transaction = objTrans as SqlTransaction;
            command.CommandType = CommandType.StoredProcedure;
            // The parameters stay attached to this command after it returns, so the same
            // SqlParameter instances cannot be added to another command.
            int rowsAffected = command.ExecuteNonQuery();
            return rowsAffected;
        }

        /// <summary>
        /// 执行带存储过程参数的SQL语句
        /// </summary>
        /// <param name="storedProcName">存储过程名称</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="rowsAffected">影响的行数</param>
        /// <returns>存储过程返回值</returns>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            // Errors are logged in both the inner and the outer catch, then rethrown.
            try
            {
                // The out value is set before any database work, so it reads 0 if nothing else
                // assigns it.
                rowsAffected = 0;
                int result = 0;
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    try
                    {
                        // BuildIntCommand adds a parameter named "ReturnValue" that receives the
                        // procedure's RETURN value.
                        SqlCommand command = BuildIntCommand(connection, storedProcName, parameters);
                        connection.Open();
                        rowsAffected = command.ExecuteNonQuery();
                        // A procedure that ends without an explicit RETURN reports 0. The
                        // ReturnValue parameter is typed Int, so the unboxing cast matches it.
                        result = (int)command.Parameters["ReturnValue"].Value;
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error(storedProcName, ex);
                        throw;
                    }
                }
                // Returns the procedure's RETURN value, while the out parameter carries the
                // ExecuteNonQuery count.
                return result;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(storedProcName, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据语句建立command命令
        /// </summary>
        /// <param name="connection">连接</param>
        /// <param name="storedProcName">语句</param>
        /// <param name="parameters">参数</param>
        /// <returns>可执行command命令</returns>
        private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            // The parameters are added directly, without going through PrepareCommand, so no
            // 300-second timeout is set here.
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                foreach (IDataParameter parameter in parameters)
                {
                    // Each entry must be a SqlParameter or the cast throws. Null entries are
                    // skipped.
                    SqlParameter sqlParam = (SqlParameter)parameter;
                    if (sqlParam != null)
                    {
                        // An Input or InputOutput parameter with a null Value would not be sent,
                        // and the procedure would report it as missing; DBNull sends an explicit
                        // SQL NULL instead.
                        if (((sqlParam.Direction == ParameterDirection.InputOutput) || (sqlParam.Direction == ParameterDirection.Input)) && (sqlParam.Value == null))
                        {
                            sqlParam.Value = DBNull.Value;
                        }
                        command.Parameters.Add(sqlParam);
                    }
                }
            }
            return command;
        }

        /// <summary>
        /// 根据语句建立command命令
        /// </summary>
        /// <param name="connection">连接</param>
        /// <param name="storedProcName">语句</param>
        /// <param name="parameters">参数</param>
        /// <returns>可执行command命令</returns>
        private static SqlCommand BuildIntCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
            // RunProcedure reads this value by the exact name "ReturnValue", so caller parameters
            // must not use that name.
            command.Parameters.Add(new SqlParameter("ReturnValue",
                SqlDbType.Int, 4, ParameterDirection.ReturnValue,
                false, 0, 0, string.Empty, DataRowVersion.Default, null));
            return command;
        }

        /// <summary>
        /// 参数装载
        /// </summary>
        /// <param name="cmd">command对象</param>
        /// <param name="conn">连接</param>
        /// <param name="trans">事务</param>
        /// <param name="cmdText">command中的Text</param>
        /// <param name="cmdParms">参数集合</param>
        /// <param name="cmdType">CommandType类型，默认为Text 类型</param>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn
            , SqlTransaction trans, String cmdText, SqlParameter[] cmdParms, CommandType cmdType = CommandType.Text)
        {
            // The connection must already be open, or be opened by a data adapter, before the
            // command runs; this method only binds it.
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            // Allows 300 seconds for each command instead of the 30-second SqlCommand default.
            cmd.CommandTimeout = 300;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    // Input parameters whose Value is null are left out entirely, so the SQL sees
                    // them as not supplied; DBNull.Value is sent. Output, InputOutput and
                    // ReturnValue parameters are always added.
                    if ((parameter.Value != null) || (parameter.Direction != ParameterDirection.Input))
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }
            }
        }

        #endregion

        #region 公用 获取表的分页数据

        /// <summary>
        /// 公用 获取表的分页数据
        /// </summary>
        /// <param name="sqlStr">要查询的表语句</param>
        /// <param name="orderStr">排序方式</param>
        /// <param name="start">起始行</param>
        /// <param name="limit">截取行数</param>      
        /// <returns>分页的DataTable</returns>
        public static DataTable GetPagingDataTable(string sqlStr, ArrayList arrUserFunctions, SqlParameter[] cmdParms, string orderStr, int start, int limit
            , Dictionary<string, decimal> dicSum, out int total)
        {
            // Each entry of arrUserFunctions is appended as an extra select-list expression over
            // the numbered rows.
            return ExcutePagingDataTable(sqlStr, arrUserFunctions, cmdParms, orderStr, start, limit
            , dicSum, out total);
        }

        /// <summary>
        /// Same paging as above, without any extra select-list expressions.
        /// </summary>
        public static DataTable GetPagingDataTable(string sqlStr, SqlParameter[] cmdParms, string orderStr, int start, int limit
            , Dictionary<string, decimal> dicSum, out int total)
        {
            return ExcutePagingDataTable(sqlStr, null, cmdParms, orderStr, start, limit
            , dicSum, out total);
        }

        /// <summary>
        /// Returns every row, with no paging. total receives the row count, and dicSum, when given,
        /// receives a sum per key.
        /// </summary>
        public static DataTable GetAllDataTable(string sqlStr, ArrayList arrUserFunctions, SqlParameter[] cmdParms, string orderStr
            , Dictionary<string, decimal> dicSum, out int total)
        {
            // An empty or null query returns an empty table with total 0 and dicSum unchanged.
            DataTable dt = new DataTable();
            total = 0;
            if (string.IsNullOrEmpty(sqlStr))
            {
                return dt;
            }

            // Builds one batch. For sqlStr "select a,b from X" and a dicSum key "b", it reads:
            // "select count(*) from(select a,b from X) a select * from (select 1 rownum,t.*
            // from(select a,b from X) t) tb select  sum(b) as b from (select a,b from X) s".
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from(");
            builder.Append(sqlStr);
            builder.Append(") a ");
            builder.Append("select * from (");
            builder.Append("select 1 rownum,t.* ");
            // Each entry is pasted in as-is and must be a valid expression over the alias t.
            if (arrUserFunctions != null && arrUserFunctions.Count > 0)
            {
                for (int i = 0; i < arrUserFunctions.Count; i++)
                {
                    builder.Append("," + arrUserFunctions[i]);
                }
            }
            builder.Append(" from(");
            builder.Append(sqlStr);
            builder.Append(") t) tb ");
            // Each key must be a numeric column of sqlStr. The "as key" alias makes the result
            // column match the dictionary key.
            if (dicSum != null)
            {
                builder.Append("select ");
                foreach (string key in dicSum.Keys)
                {
                    builder.Append(" sum(" + key + ") as " + key + ",");
                }
                // Removes the comma after the last sum.
                builder.Remove(builder.Length - 1, 1);
                builder.Append(" from (");
                builder.Append(sqlStr);
                builder.Append(") s ");
            }
            // The batch is sent as a single command, so cmdParms apply to every copy of sqlStr
            // inside it.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand(builder.ToString(), conn);
                PrepareCommand(command, conn, null, builder.ToString(), cmdParms, CommandType.Text);
                DataSet ds = new DataSet();
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    // Fill opens and closes the connection itself. The batch yields Tables[0] for
                    // the count, Tables[1] for the rows and Tables[2] for the sums.
                    adapter.Fill(ds);
                    command.Parameters.Clear();
                    if (ds != null && ds.Tables.Count > 1)
                    {
                        dt = ds.Tables[1];
                        DataTable dtCount = ds.Tables[0];
                        // The count is parsed from the first cell of the count table.
                        if (!string.IsNullOrEmpty(dtCount.Rows[0][0].ToString()))
                        {
                            total = Convert.ToInt32(dtCount.Rows[0][0].ToString());
                        }
                        if (dicSum != null)
                        {
                            DataRow drSum = ds.Tables[2].Rows[0];
                            foreach (DataColumn dc in ds.Tables[2].Columns)
                            {
                                // SUM over no rows yields NULL, stored as 0. The caller's
                                // dictionary is updated in place.
                                if (drSum[dc.ColumnName] == null || drSum[dc.ColumnName] == DBNull.Value)
                                {
                                    dicSum[dc.ColumnName] = 0;
                                }
                                else
                                {
                                    dicSum[dc.ColumnName] = Convert.ToDecimal(drSum[dc.ColumnName]);
                                }
                            }
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(builder.ToString(), ex);
                    throw ex;
                }
                // orderStr is a DataView sort string such as "b DESC", not SQL, and the sorted
                // result is a new copy of the table.
                if (!string.IsNullOrEmpty(orderStr))
                {
                    dt.DefaultView.Sort = orderStr;
                    return dt.DefaultView.ToTable();
                }
                else
                {
                    return dt;
                }
            }
        }

        private static DataTable ExcutePagingDataTable(string sqlStr, ArrayList arrUserFunctions, SqlParameter[] cmdParms, string orderStr, int start, int limit
            , Dictionary<string, decimal> dicSum, out int total)
        {
            // An empty or null query returns an empty table with total 0.
            DataTable dt = new DataTable();
            total = 0;
            if (string.IsNullOrEmpty(sqlStr))
            {
                return dt;
            }

            StringBuilder builder = new StringBuilder();

            // A GUID without dashes (32 hex characters) makes the temp table name unique to this
            // call.
            Guid guid = System.Guid.NewGuid();
            string guidname = guid.ToString().Replace("-", "");
            // Drops any leftover temp table of the same name on this session before the SELECT
            // INTO creates it.
            builder.Append(" if object_id(N'tempdb.dbo.#tmpPagingDataTable" + guidname + "',N'U') is not null ");
            builder.Append(" drop table #tmpPagingDataTable" + guidname);

            // IDENTITY numbers the copied rows from 1, and the page window filters on that rownum.
            // sqlStr must not contain its own rownum column, or the column names clash.
            builder.Append(" select identity(int ,1,1) as rownum,t.* into #tmpPagingDataTable" + guidname);
            builder.Append(" from(");
            builder.Append(sqlStr);
            builder.Append(" ) t ");

            // Here orderStr is SQL appended after "order by", unlike GetAllDataTable, where it is
            // a DataView sort string.
            if (!string.IsNullOrEmpty(orderStr))
            {
                builder.Append(" order by " + orderStr);
            }

            // The count covers every row of the query, not just the page, so total is the full row
            // count.
            builder.Append(" select count(1) from #tmpPagingDataTable" + guidname);

            builder.Append(" select * ");
            if (arrUserFunctions != null && arrUserFunctions.Count > 0)
            {
                for (int i = 0; i < arrUserFunctions.Count; i++)
                {
                    builder.Append("," + arrUserFunctions[i]);
                }
            }
            // Only this result is paged: the count and the sums use the whole temp table.
            builder.Append(" from #tmpPagingDataTable" + guidname + " where rownum between @start and @end ");

            // The sums, like the count, cover all rows rather than the current page.
            if (dicSum != null)
            {
                builder.Append(" select ");
                foreach (string key in dicSum.Keys)
                {
                    builder.Append(" sum(" + key + ") as " + key + ",");
                }
                builder.Remove(builder.Length - 1, 1);
                builder.Append(" from #tmpPagingDataTable" + guidname);
            }

            // The temp table is dropped at the end of the batch as well as at the start.
            builder.Append(" if object_id(N'tempdb.dbo.#tmpPagingDataTable" + guidname + "',N'U') is not null ");
            builder.Append("  drop table #tmpPagingDataTable" + guidname);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand(builder.ToString(), conn);
                PrepareCommand(command, conn, null, builder.ToString(), cmdParms, CommandType.Text);
                // start is a 0-based offset and the window is inclusive: start 20 with limit 10
                // gives @start 21 and @end 30, which are rows 21 to 30. cmdParms must not use the
                // names @start or @end.
                command.Parameters.Add(new SqlParameter("@start", start + 1));
                command.Parameters.Add(new SqlParameter("@end", start + limit));
                DataSet ds = new DataSet();
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    adapter.Fill(ds);
                    command.Parameters.Clear();
                    // Tables[0] holds the count, Tables[1] the page and Tables[2] the sums, as in
                    // GetAllDataTable.
                    if (ds != null && ds.Tables.Count > 1)
                    {
                        dt = ds.Tables[1];
                        DataTable dtCount = ds.Tables[0];
                        if (!string.IsNullOrEmpty(dtCount.Rows[0][0].ToString()))
                        {
                            total = Convert.ToInt32(dtCount.Rows[0][0].ToString());
                        }
                        if (dicSum != null)
                        {
                            DataRow drSum = ds.Tables[2].Rows[0];
                            foreach (DataColumn dc in ds.Tables[2].Columns)
                            {
                                if (drSum[dc.ColumnName] == null || drSum[dc.ColumnName] == DBNull.Value)
                                {
                                    dicSum[dc.ColumnName] = 0;
                                }
                                else
                                {
                                    dicSum[dc.ColumnName] = Convert.ToDecimal(drSum[dc.ColumnName]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(builder.ToString(), ex);
                    throw ex;
                }
            }

            // Already ordered and paged on the server, so no client-side sort is applied.
            return dt;
        }

        #endregion

        #region 解析sql脚本中的参数
        public static IList<string> FindQueryParmeters(string select)
        {
            IList<string> parmeters = new List<string>();
            // The class [^@@] matches any single character except '@', so a name needs one
            // preceding character that is not '@'. System variables like @@spid are skipped, a
            // name at the very start of the text is not found, and text inside string literals
            // such as 'x@y' matches too.
            Regex regex = new Regex(@"[^@@](?<p>@\w+)"); // 匹配参数名称
            MatchCollection mc = regex.Matches(select + " ");
            foreach (Match m in mc)
            {
                // Only the captured "@name" group is kept, without the preceding character.
                parmeters.Add(m.Groups["p"].Value.Trim());
            }
            return parmeters;
        }
        #endregion

        #region 获取连接池编号(@@spid)
        /// <summary>
        /// 查询当前连接@@spid编号
        /// </summary>
        public static int GetSpid()
        {
            try
            {
                // Works on the shared _conn, so SetSqlConn must have run. It reopens that
                // connection if needed.
                if (_conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }
                // Returns the session id of the shared connection; the per-call connections used
                // by other methods have their own ids.
                SqlCommand cmd = new SqlCommand("select @@spid as ID", _conn);
                object result = cmd.ExecuteScalar();
                // -1 stands for an empty result.
                if (result == null || result.ToString() == string.Empty)
                {
                    return -1;
                }
                else
                {
                    return Convert.ToInt32(result);
                }
            }
            catch (InvalidOperationException ioe)
            {
                throw ioe;
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 增强执行方法
        /// <param name="selectSql">查询语句(sql脚本/存储过程)</param>
        /// <param name="cmdParms">参数集合</param>
        /// <param name="isStore">是否执行存储过程</param>
        public static DataTable GetData(string selectSql, SqlParameter[] cmdParms,bool isStore)
        {
            // With isStore true, selectSql is a procedure name. A call with a bool third argument
            // binds to this overload instead of the params one.
            DataTable table = new DataTable();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand command = conn.CreateCommand();
                    // The connection is not opened here: Fill opens and closes it. Null Input
                    // values are dropped by PrepareCommand.
                    PrepareCommand(command, conn, null, selectSql, cmdParms, isStore ? CommandType.StoredProcedure : CommandType.Text);
                    SqlDataAdapter adapter = new SqlDataAdapter();
                    adapter.SelectCommand = command;
                    // Errors are logged and rethrown with their original stack.
                    adapter.Fill(table);
                    command.Parameters.Clear();
                    adapter.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(selectSql, ex);
                throw;
            }            
            return table;
        }
        /// <param name="SQLString">sql语句</param>
        /// <param name="cmdParms">参数值</param>
        /// <param name="isStore">是否执行存储过程</param>
        /// <param name="retValue">参数的值</param>
        public static DataTable GetData(string SQLString, SqlParameter[] cmdParms,bool isStore,ref object retValue)
        {
            // Reads one output or return value along with the rows. On failure it returns null and
            // retValue stays null.
            try
            {
                retValue = null;
                bool isRetFlag = false;
                string retCol = string.Empty;
                DataTable table = new DataTable();
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    SqlCommand command = conn.CreateCommand();
                    command.CommandText = SQLString;
                    command.CommandType = isStore ? CommandType.StoredProcedure : CommandType.Text;
                    // Parameters are added directly rather than through PrepareCommand, so null
                    // Input values are sent as-is and the default command timeout applies.
                    if (cmdParms != null)
                    {
                        foreach (SqlParameter parm in cmdParms)
                        {
                            // Only the last non-Input parameter is remembered. With both an Output
                            // @total and a ReturnValue @ret, only @ret is read back.
                            if (parm.Direction != ParameterDirection.Input)
                            {
                                isRetFlag = true;
                                retCol = parm.ParameterName;
                            }
                            command.Parameters.Add(parm);
                        }
                    }
                    SqlDataAdapter adapter = new SqlDataAdapter();
                    adapter.SelectCommand = command;
                    // Opened explicitly, so Fill leaves the connection open and the using block
                    // closes it.
                    conn.Open();
                    adapter.Fill(table);
                    if (isRetFlag)
                    {
                        // Output values are readable here because Fill has finished reading all
                        // results.
                        retValue = command.Parameters[retCol].Value;
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(SQLString,ex);
                // The parameters stay attached to the disposed command, and null tells the caller
                // the call failed.
                return null;
            }
        }
        /// <summary>
        /// 在一个事务中执行一组语句或存储过程
        /// </summary>
        public static int ExecuteBatchSQL(List<SqlServerParam> lstSqlServerParam)
        {
            // Returns 1 on commit and 0 on failure, and any output value is discarded.
            object retValue = null;
            return ExecuteSql(lstSqlServerParam, ref retValue);
        }

        /// <summary>
        /// 组合执行事务方法
        /// </summary>
        /// <param name="retValue">最后一条语句的值</param>
        public static int ExecuteSql(List<SqlServerParam> lstSqlServerParam,ref object retValue)
        {
            // An empty or null list counts as success with nothing run.
            if (lstSqlServerParam == null || lstSqlServerParam.Count <= 0)
            {
                return 1;
            }
            bool isRetFlag = false;
            string retCol = string.Empty;
            SqlTransaction iTrans = null;
            SqlConnection conn = null;
            SqlCommand command = null;
            int result = 0;
            try
            {
                // conn and con are the same object; conn is declared outside so the catch can
                // reach it. Closing a connection rolls back an uncommitted transaction.
                using (SqlConnection con = conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    command = conn.CreateCommand();
                    iTrans = conn.BeginTransaction();
                    command.Transaction = iTrans;
                    foreach (SqlServerParam param in lstSqlServerParam)
                    {
                        // Reset for each statement, so one statement's output flag does not carry
                        // over to the next.
                        result = -1;
                        isRetFlag = false;
                        command.CommandText = param.CommandText;
                        if (param.IsStore)
                        {
                            command.CommandType = CommandType.StoredProcedure;
                        }
                        else
                        {
                            command.CommandType = CommandType.Text;
                        }
                        // Output and ReturnValue parameters are noted for reading back after
                        // execution.
                        if (param.SqlParam != null)
                        {
                            foreach (SqlParameter parm in param.SqlParam)
                            {
                                if (parm.Direction != ParameterDirection.Input)
                                {
                                    isRetFlag = true;
                                    retCol = parm.ParameterName;
                                }
                                command.Parameters.Add(parm);
                            }
                        }
                        result = command.ExecuteNonQuery();
                        // A text statement that reports -1 (ExecuteNonQuery does this when no row
                        // count is reported) aborts and rolls back the batch. Zero affected rows
                        // pass, and stored procedures skip the check.
                        if (result < 0 && !param.IsStore)
                        {
                            throw new Exception("影响行数为0，执行失败!");
                        }
                        if (isRetFlag)
                        {
                            // Each statement with an output parameter overwrites retValue, so it
                            // ends as the value from the last such statement.
                            retValue = command.Parameters[retCol].Value;
                        }
                        // Detaches the parameters so the single command can take the next
                        // statement's parameters.
                        command.Parameters.Clear();
                    }
                    //执行完毕提交事务
                    iTrans.Commit();
                    // 1 means committed and 0 means rolled back; the row counts are not returned.
                    return 1;
                }
            }
            catch (Exception ex)
            {
                // Logs the text of the statement that was running when the failure occurred.
                Logger.Instance.Error(command != null ? command.CommandText : string.Empty, ex);
                //异常则事务回滚
                if (conn != null && conn.State == ConnectionState.Open && iTrans != null)
                {
                    iTrans.Rollback();
                }
                return 0;
            }
        }
        /// <summary>
        /// 组合执行事务方法
        /// </summary>
        /// <param name="retValue">执行结果</param>
        public static int ExecuteSql(SqlServerParam sqlParam, SqlTransaction trans, ref object retValue)
        {
            // Runs on the caller's transaction and never commits or rolls back: after a 0 result
            // the caller must roll back.
            if (sqlParam == null)
            {
                return 1;
            }
            bool isRetFlag = false;
            string retCol = string.Empty;
            int result = -1;
            try
            {
                // trans.Connection must still be open; it becomes null after a Commit or Rollback.
                SqlCommand command = trans.Connection.CreateCommand();
                command.Transaction = trans;
                command.CommandText = sqlParam.CommandText;
                if (sqlParam.IsStore)
                {
                    command.CommandType = CommandType.StoredProcedure;
                }
                else
                {
                    command.CommandType = CommandType.Text;
                }
                if (sqlParam.SqlParam != null)
                {
                    foreach (SqlParameter parm in sqlParam.SqlParam)
                    {
                        if (parm.Direction != ParameterDirection.Input)
                        {
                            isRetFlag = true;
                            retCol = parm.ParameterName;
                        }
                        command.Parameters.Add(parm);
                    }
                }
                result = command.ExecuteNonQuery();
                // Unlike the batch overload, this check also applies to stored procedures, so a
                // procedure with SET NOCOUNT ON reports -1 and the method returns 0.
                if (result < 0)
                {
                    throw new Exception("影响行数为0，执行失败!");
                }
                if (isRetFlag)
                {
                    retValue = command.Parameters[retCol].Value;
                }
                command.Parameters.Clear();                
                // Returns 1 on success; retValue holds the last output value, or keeps the
                // caller's value if there was none.
                return 1;
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so 0 is the only signal.
                Logger.Instance.Error(sqlParam.CommandText, ex);
                return 0;
            }
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="retValue">执行结果</param>
        public static int ExecuteSql(SqlServerParam sqlParam, ref object retValue)
        {
            // Opens its own connection and runs one statement without a transaction.
            if (sqlParam == null)
            {
                return 1;
            }
            bool isRetFlag = false;
            string retCol = string.Empty;
            int result = -1;
            try
            {
                // The command is fully bound before the connection is opened.
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {                    
                    SqlCommand command = conn.CreateCommand();
                    command.CommandText = sqlParam.CommandText;
                    if (sqlParam.IsStore)
                    {
                        command.CommandType = CommandType.StoredProcedure;
                    }
                    else
                    {
                        command.CommandType = CommandType.Text;
                    }
                    if (sqlParam.SqlParam != null)
                    {
                        foreach (SqlParameter parm in sqlParam.SqlParam)
                        {
                            if (parm.Direction != ParameterDirection.Input)
                            {
                                isRetFlag = true;
                                retCol = parm.ParameterName;
                            }
                            command.Parameters.Add(parm);
                        }
                    }
                    // Opened only after all parameters are bound.
                    conn.Open();
                    result = command.ExecuteNonQuery();
                    // Stricter than the other overloads: zero affected rows also count as failure,
                    // and retValue then receives a message string instead of an output value.
                    if (result <= 0)
                    {
                        retValue = "影响行数为0，执行失败!";
                        command.Parameters.Clear();
                        return 0;
                    }                    
                    if (isRetFlag)
                    {
                        retValue = command.Parameters[retCol].Value;
                    }
                    command.Parameters.Clear();
                }
                return 1;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(sqlParam.CommandText, ex);
                // Only when an output parameter was present does retValue receive the exception
                // message; otherwise it keeps the caller's value.
                if (isRetFlag)
                {
                    retValue = ex.Message;
                }
                return 0;
            }
        }
        #endregion


    }
}

/*
 * Wraps System.Data.SQLite access behind one connection string, which must be set through
 * ConnectString before any instance method runs. Each query or non-transactional command opens its
 * own connection, binds any parameters, runs, and lets the using block dispose the connection.
 * GetReader and BeginSQLTrans are the exceptions: they hand an open connection to the caller.
 * SqlLiteTranParm pairs a statement with its parameters. Lists of them run in one transaction in
 * ExecBatchSql, which commits only if every statement succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace EVMETOR.FOOD.DalHelper
{
    /// <summary>
    /// Holds no open connection between calls, so the only state shared by its methods is the
    /// connection string.
    /// </summary>
    public class SqliteHelper
    {
        /// <summary>
        /// Starts empty, so calling any instance method before ConnectString is set tries to open a
        /// connection with an empty string.
        /// </summary>
        private string _connectString = string.Empty;
        public SqliteHelper()
        {
        }

        public string ConnectString
        {
            get { return _connectString; }
            set { _connectString = value; }
        }

        /// <summary>
        /// 本地数据库文件路径
        /// </summary>
        public string LocalDbPath { get; set; }

        /// <summary>
        /// Opens and disposes a throwaway connection. It returns true only when the state reads
        /// Open right after Open().
        /// </summary>
        public static bool TestLite(string strConn)
        {
            using (SQLiteConnection conn=new SQLiteConnection(strConn))
            {
                conn.Open();
                if (conn.State != ConnectionState.Open)
                {
                    return false;
                }
                return true;
            }
        }

        #region 基类

        /// <summary>
        ///     根据SQL语句返回DataTable
        /// </summary>
        public DataTable GetData(string strSql)
        {
            // Passing null to the params overload makes cmdParams itself null, not an empty array,
            // which is why the overloads below test for null before looping.
            return GetData(strSql, null);
        }

        public DataTable GetData(string strSql, params SQLiteParameter[] cmdParams)
        {
            using (var conn = new SQLiteConnection(_connectString))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, conn);
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    conn.Open();
                    var ds = new DataTable();
                    // Fill reads every row of the result into memory before the using block closes
                    // the connection, so the returned table stays usable afterwards.
                    var da = new SQLiteDataAdapter(cmd);
                    da.Fill(ds);
                    return ds;
                }
                catch (SQLiteException e)
                {
                    // Callers get a plain Exception carrying only the message, so a catch for
                    // SQLiteException around these methods will not match.
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        ///     根据SQL语句返回DataReader
        /// </summary>
        public SQLiteDataReader GetReader(string strSql)
        {
            return GetReader(strSql, null);
        }

        /// <summary>
        /// Unlike the other queries, the connection is not in a using block, because the reader
        /// must stay open after this method returns.
        /// </summary>
        public SQLiteDataReader GetReader(string strSql, params SQLiteParameter[] cmdParms)
        {
            var conn = new SQLiteConnection(_connectString);
            try
            {
                var cmd = new SQLiteCommand(strSql, conn);
                if (cmdParms != null)
                {
                    foreach (SQLiteParameter prama in cmdParms)
                    {
                        cmd.Parameters.Add(prama);
                    }
                }
                conn.Open();
                // CloseConnection ties the connection's lifetime to the reader, so the caller
                // closes the connection by closing or disposing the reader.
                SQLiteDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Detaches the parameters from this command once the reader has been created; the
                // reader is returned unaffected.
                cmd.Parameters.Clear();
                return reader;
            }
            catch (SQLiteException e)
            {
                // On failure no reader exists to own the connection, so it is closed here before
                // the wrapped exception is thrown.
                conn.Close();
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        ///     根据SQL语句执行命令 返回影响行数
        /// </summary>
        public int ExecuteSql(string strSql)
        {
            using (var conn = new SQLiteConnection(_connectString))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, conn);
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// A call with only a SQL string resolves to the single-argument overload above, so this
        /// one is reached only when parameters are given.
        /// </summary>
        public int ExecuteSql(string strSql, params SQLiteParameter[] cmdParams)
        {
            using (var conn = new SQLiteConnection(_connectString))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, conn);
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    conn.Open();
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        ///     执行查询语句，返回第一行第一列的值
        /// </summary>
        public object GetSingle(string strSql)
        {
            return GetSingle(strSql, null);
        }

        public object GetSingle(string strSql, params SQLiteParameter[] cmdParams)
        {
            using (var conn = new SQLiteConnection(_connectString))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, conn);
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    conn.Open();
                    // ExecuteScalar gives the first column of the first row. It gives null when
                    // the query returns no rows and DBNull when that cell holds SQL NULL, so
                    // callers must check both before converting.
                    object obj = cmd.ExecuteScalar();
                    return obj;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        ///     分页方法
        /// </summary>
        public DataTable FindByPaging(string strSql, SQLiteParameter[] cmdParams, int startRecord, int maxRecord)
        {
            using (var conn = new SQLiteConnection(_connectString))
            {
                try
                {
                    // Appends SQLite's "LIMIT offset,count" form. For example, startRecord 20 and
                    // maxRecord 10 yield " LIMIT 20,10", which returns rows 21 to 30 of the
                    // ordering strSql defines. The numbers are concatenated as text, while
                    // strSql's own values still go through cmdParams.
                    var cmd = new SQLiteCommand(strSql + " LIMIT " + startRecord + "," + maxRecord, conn);
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    conn.Open();
                    var ds = new DataTable();
                    var da = new SQLiteDataAdapter(cmd);
                    da.Fill(ds);
                    return ds;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        #region 执行带事务的语句

        /// <summary>
        ///     启动事务
        /// </summary>
        /// <returns>该事务</returns>
        public SQLiteTransaction BeginSQLTrans()
        {
            // The connection is opened here and not disposed. The caller owns it through the
            // returned transaction's Connection, and must commit or roll back and then close it.
            var conn = new SQLiteConnection(_connectString);
            conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>
        ///     根据SQL语句执行命令 返回影响行数
        /// </summary>
        /// <param name="strSql">需要执行的SQL语句</param>
        /// <param name="trans">事务</param>
        public int ExecuteSql(string strSql, SQLiteTransaction trans)
        {
            return ExecuteSql(strSql, null, trans);
        }

        /// <summary>
        ///     根据SQL语句执行命令 返回影响行数
        /// </summary>
        public int ExecuteSql(string strSql, SQLiteParameter[] cmdParams, SQLiteTransaction trans)
        {
            int rows = 0;
            
            // The command runs on the transaction's own connection, so every statement given the
            // same transaction shares one connection and one commit or rollback.
            using (var cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    if (trans != null)
                        cmd.Transaction = trans;
                    rows = cmd.ExecuteNonQuery();
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return rows;
        }

        /// <summary>
        /// 执行一条带参数的查询语句，返回DataTable
        /// </summary>
        public DataTable GetData(SqlLiteTranParm tranParm)
        {
            // SqlParam may be null, meaning no parameters; it is turned into a null array so the
            // params overload skips binding.
            return GetData(tranParm.CommandText, tranParm.SqlParam == null ? null : tranParm.SqlParam.ToArray());
        }

        /// <summary>
        /// 执行一条带参数的查询语句，返回第一行第一列的值
        /// </summary>
        public object GetSingle(SqlLiteTranParm tranParm)
        {
            return GetSingle(tranParm.CommandText, tranParm.SqlParam == null ? null : tranParm.SqlParam.ToArray());
        }

        /// <summary>
        /// 执行一条带参数的语句
        /// </summary>
        public int ExecuteSql(SqlLiteTranParm tranParm)
        {
            return ExecuteSql(tranParm.CommandText, tranParm.SqlParam == null ? null : tranParm.SqlParam.ToArray());
        }

        /// <summary>
        /// 在一个事务中执行一组SQL语句
        /// </summary>
        public int ExecuteSql(List<SqlLiteTranParm> lstSqliteParam)
        {
            // Forwards to ExecBatchSql; unlike the single SqlLiteTranParm overload, it runs the
            // whole list atomically.
            return ExecBatchSql(lstSqliteParam);
        }

        /// <summary>
        /// 在一个事务中执行一组SQL语句
        /// </summary>
        public int ExecBatchSql(List<SqlLiteTranParm> lstSqliteParam)
        {
            // Both are declared outside try so the catch blocks can roll back and finally can
            // close whatever was created before a failure.
            SQLiteConnection conn=null;
            SQLiteTransaction trans=null;
            try
            {
                conn = new SQLiteConnection(_connectString);
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                trans = conn.BeginTransaction();
                using (var command = new SQLiteCommand())
                {
                    command.Connection = conn;
                    // One command object is reused for every statement; only its text, transaction
                    // and parameters change per item. An empty list runs nothing and commits an
                    // empty transaction.
                    foreach (SqlLiteTranParm sqlTran in lstSqliteParam)
                    {
                        command.CommandText = sqlTran.CommandText;
                        command.Transaction = trans;
                        // Execute the command
                        if (sqlTran.SqlParam!=null)
                        {
                            foreach (SQLiteParameter parameter in sqlTran.SqlParam)
                            {
                                command.Parameters.Add(parameter);
                            }   
                        }
                        command.ExecuteNonQuery();
                        // Clearing is required because the command is shared. Without it, each
                        // statement would also carry every earlier statement's parameters.
                        command.Parameters.Clear();
                    }

                    // Reached only if every statement ran without throwing, so either all changes
                    // persist or, through the catch blocks, none do.
                    trans.Commit();
                }
            }
            catch (InvalidOperationException ioExc)
            {
                // Roll back the transaction
                if ((trans != null) && (conn != null))
                {
                    // Each catch rolls back only when a transaction was actually begun, then
                    // rethrows the original exception type to the caller.
                    trans.Rollback();
                }
                throw ioExc;
            }
            catch (SQLiteException sqlExc)
            {
                // Roll back the transaction
                if ((trans != null) && (conn != null))
                {
                    trans.Rollback();
                }
                throw sqlExc;
            }
            catch (Exception exc)
            {
                if ((trans != null) && (conn != null))
                {
                    trans.Rollback();
                }
                throw exc;
            }
            finally
            {
                // Runs on success and failure alike, so this method never leaves its connection
                // open.
                if (conn!=null&&conn.State!=ConnectionState.Closed)
                {
                    conn.Close();
                }
                
            }
            // Returns 1 whenever the batch commits; the per-statement affected-row counts are
            // discarded and never summed.
            return 1;
        }

      

        #endregion
        #endregion
    }

    /// <summary>
    /// One unit of work for the helper: statement text plus an optional parameter list. The
    /// single-statement overloads and ExecBatchSql consume it.
    /// </summary>
    public class SqlLiteTranParm
    {
        string _commandText=string.Empty;
        /// <summary>
        /// Left null unless assigned; every consumer treats null as no parameters rather than an
        /// error.
        /// </summary>
        private List<SQLiteParameter> _sqlParam;
		public string CommandText
		{
        get { return _commandText; }
        set { _commandText = value; }
      } 
        public List<SQLiteParameter> SqlParam
        {
            get { return _sqlParam; }
            set { _sqlParam = value; }
        }
    }

    /// <summary>
    /// Each value names a rule tying a statement's affected-row count to whether execution goes on;
    /// no method shown here reads it.
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 对当前sql执行没有影响
        /// </summary>
        None,
        /// <summary>
        /// 当执行当前Sql语句响应行数 >0 才执行
        /// </summary>
        WhenHaveContine,
        /// <summary>
        /// 当执行当前Sql语句响应行数 =0 才执行
        /// </summary>
        WhenNoHaveContine,
        /// <summary>
        /// 必须当前的sql语句执行影响行数大于0
        /// </summary>
        ExcuteEffectRows,
        /// <summary>
        /// 引发事件
        /// </summary>
        SolicitationEvent
    }
}

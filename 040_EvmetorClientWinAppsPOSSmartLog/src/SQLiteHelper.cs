/*
 * Wraps one SQLite log database file with helpers for table reads, readers, scalar reads,
 * non-query statements, paging and transactions, normally reached through the static Instance.
 * InitFace must run first: it creates the folder, builds the file path and connection string,
 * test-opens the file, creates the log tables and purges rows older than the retention days plus
 * 31. Helpers without a transaction argument open a fresh connection per call and close it before
 * returning, except GetReader, whose connection closes together with the returned reader.
 * Overloads taking plain object values first pass through SetSQLiteParameters, which rewrites {0},
 * {1} placeholders to @parm0, @parm1 and builds matching parameters. Overloads taking a
 * transaction run on that transaction's already-open connection and leave opening and closing to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartLog
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    class SQLiteHelper
    {
        #region 字段

        /// <summary>
        /// Full path of the database file, set in InitFace as the folder plus \_Log.db; read only
        /// when the connection string is built.
        /// </summary>
        private string m_path;
        /// <summary>
        /// Connection string for every call that opens its own connection; it stays null until
        /// InitLocalHelper has opened the file once, so InitFace must be called before any query.
        /// </summary>
        private string m_connectstring;

        #endregion 字段

        #region 执行事务时的委托类

        /// <summary>
        /// SQLite数据库事务处理委托
        /// </summary>
        /// <param name="tran"></param>
        public delegate void ExecuteSqlAction(SQLiteTransaction tran);

        #endregion 执行事务时的委托类

        #region 构造
        /// <summary>
        /// Public, so objects other than Instance can exist; each keeps its own path, connection
        /// string and retention days and needs its own InitFace call.
        /// </summary>
        public SQLiteHelper()
        {
        }
        #endregion 构造

        /// <summary>
        /// 单例
        /// </summary>
        public static SQLiteHelper Instance
        {
            get
            {
                return m_sqlitehelper;
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so Instance always returns the same object;
        /// that object is still uninitialized until InitFace is called on it.
        /// </summary>
        static SQLiteHelper()
        {
            m_sqlitehelper = new SQLiteHelper();
        }

        private static SQLiteHelper m_sqlitehelper;

        #region  数据库操作日志保存天数（默认：7天）
        /// <summary>
        /// Read only by DeleteLogsFile, which adds 31 more days to form the real cutoff.
        /// </summary>
        private double m_days = 7;
        /// <summary>
        /// 数据库操作日志保存天数（默认：7天）
        /// </summary>
        public double SaveDays
        {
            get { return m_days; }
            // A new value takes effect only at the next InitFace, because cleanup runs only during
            // initialization.
            set { m_days = value; }
        }
        #endregion

        /// <summary>
        /// 初始化操作工具(databinary路径)
        /// <param name="dbPath">数据库的父级文件夹（例：D:\App\Debug_64\databinary）</param>
        /// </summary>
        public void InitFace( string dbPath)
        {
            if (!Directory.Exists(dbPath))
            {
                Directory.CreateDirectory(dbPath);
            }
            // Plain concatenation: "D:\App\databinary" gives "D:\App\databinary\_Log.db", and a
            // folder ending in a backslash gets a doubled one; SQLite creates the file on first
            // open if it is absent.
            m_path = dbPath + @"\_Log.db";

            // Calling InitFace again re-runs table creation and cleanup and replaces the stored
            // connection string.
            InitLocalHelper();
        }

        /// <summary>
        /// 初始化操作工具(databinary路径)
        /// <param name="dbPath">数据库的父级文件夹（例：D:\App\Debug_64\databinary）</param>
        /// <param name="days">日志保存天数（默认7天）</param>
        /// </summary>
        public void InitFace(string dbPath, double days)
        {
            // Stored before delegating so the cleanup inside InitFace already uses the new
            // retention value.
            m_days = days;
            InitFace(dbPath);
        }

        /// <summary>
        /// sql执行查询处理
        /// </summary>
        public DataTable GetData(string strSql)
        {
            // The cast selects the SQLiteParameter[] overload, so no placeholder rewriting happens
            // and strSql runs exactly as written, braces included.
            return GetData(strSql, (SQLiteParameter[])null);
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="parms"></param>
        /// <returns>数据表</returns>
        public DataTable GetData(string strSql, params object[] parms)
        {
            // strSql is rewritten in place: values {5} turn "... where Id={0}" into "... where
            // Id=@parm0"; with no values the text is unchanged and null parameters are returned.
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);

            return GetData(strSql, sqlparameters);
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="cmdParams">参数合集</param>
        /// <returns>数据表</returns>
        public DataTable GetData(string strSql, SQLiteParameter[] cmdParams)
        {
            // A new connection per call, disposed when the using block ends, so the returned
            // DataTable holds its rows independently of any open connection.
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                    SetSQLiteParametersForCommand(cmd, cmdParams);

                    mycon.Open();
                    DataTable ds = new DataTable();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds;
                }
                catch (SQLiteException ex)
                {
                    // Only SQLiteException is converted: callers receive a plain Exception
                    // carrying just its message, while other exception types pass through
                    // unchanged.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// sql参数设置类
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="objs"></param>
        /// <returns></returns>
        private SQLiteParameter[] SetSQLiteParameters(ref string sql, params object[] objs)
        {
            // A null or empty value list means no parameters; callers pass the null on and the SQL
            // text keeps its braces as written.
            if (objs == null || objs.Length == 0)
            {
                return null;
            }
            // Once values are given, at least a {0} placeholder is required, so values with
            // nowhere to go fail here instead of being silently ignored.
            if (sql.IndexOf("{0}") < 0)
            {
                throw new Exception("语句中无可匹配参数的位置!");
            }

            List<SQLiteParameter> list = new List<SQLiteParameter>();
            List<string> listStr = new List<string>();
            // Value i becomes a parameter named @parm{i}, matching placeholder index i; values
            // {"A", 2} give @parm0 = "A" and @parm1 = 2.
            for (int i = 0; i < objs.Length; i++)
            {
                string param = string.Format("@parm{0}", i);
                SQLiteParameter objtemp = new SQLiteParameter(param, objs[i]);
                list.Add(objtemp);
                listStr.Add(param);
            }
            // string.Format substitutes the names into {0}..{n-1}; a placeholder index of n or
            // more throws FormatException, and literal braces in the SQL must be written doubled.
            sql = string.Format(sql, listStr.ToArray());
            return list.ToArray();
        }

        /// <summary>
        /// Adds each parameter to cmd and mutates it on the way: a null Value is replaced by
        /// DBNull.Value so it binds as SQL NULL; a null or empty array adds nothing.
        /// </summary>
        private void SetSQLiteParametersForCommand(SQLiteCommand cmd, SQLiteParameter[] cmdParms)
        {
            if (cmdParms == null || cmdParms.Length == 0)
            {
                return;
            }
            foreach (SQLiteParameter parameter in cmdParms)
            {
                if (parameter.Value == null)
                {
                    parameter.Value = DBNull.Value;
                }
                cmd.Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// 返回数据读取器
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public SQLiteDataReader GetReader(string strSql)
        {
            // The cast selects the SQLiteParameter[] overload, skipping placeholder rewriting.
            return GetReader(strSql, (SQLiteParameter[])null);
        }

        /// <summary>
        /// 返回数据读取器
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public SQLiteDataReader GetReader(string strSql, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            return GetReader(strSql, sqlparameters);
        }

        /// <summary>
        /// 返回数据读取器
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="cmdParms">参数合集</param>
        /// <returns>数据读取器</returns>
        public SQLiteDataReader GetReader(string strSql, params SQLiteParameter[] cmdParms)
        {
            // Not disposed here: CommandBehavior.CloseConnection ties this connection to the
            // returned reader, so the caller must close or dispose the reader to release it.
            SQLiteConnection mycon = new SQLiteConnection(m_connectstring);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                SetSQLiteParametersForCommand(cmd, cmdParms);

                mycon.Open();
                SQLiteDataReader myreader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Detaches the passed parameter objects from this command once execution has
                // started.
                cmd.Parameters.Clear();
                return myreader;
            }
            catch (SQLiteException ex)
            {
                // On a SQLite failure no reader owns the connection yet, so it is closed here
                // before the message is rethrown as a plain Exception.
                mycon.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// sql执行增删改语句
        /// </summary>
        /// <param name="strSql">sql语句</param>
        public int ExecuteSql(string strSql)
        {
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                    mycon.Open();

                    // The whole text runs in one call, so a multi-statement text such as the one
                    // in DropTables executes all its statements here.
                    return cmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    // A missing table makes all log tables be created on the shared Instance, even
                    // when this is another object; the failing statement is not retried and the
                    // error still reaches the caller, so only a later call can succeed.
                    if (ex.Message.Contains("no such table:"))
                    {
                        Instance.CreateTables();
                    }
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// sql执行带Parameters参数的增删改语句
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="parms">参数值列表</param>
        public int ExecuteSql(string strSql, params object[] parms)
        {
            // Same placeholder rewrite as GetData, then runs as a non-query.
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            return ExecuteSql(strSql, sqlparameters);
        }

        /// <summary>
        /// 执行带Parameters参数的增删改语句
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="cmdParams">参数列表</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteSql(string strSql, SQLiteParameter[] cmdParams)
        {
            // Unlike the overload taking only a string, a missing table here is not followed by
            // CreateTables.
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                    SetSQLiteParametersForCommand(cmd, cmdParams);

                    mycon.Open();
                    int result = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    return result;
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 执行带Parameters参数的查询，返回首行首列的整数值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public int ScalarSql(string strSql, params object[] parms)
        {
            // Same placeholder rewrite, then reads the first column of the first row as an int.
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            return ScalarSql(strSql, sqlparameters);
        }

        /// <summary>
        /// 执行带Parameters参数的查询，返回首行首列的整数值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public int ScalarSql(string strSql, SQLiteParameter[] cmdParams)
        {
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                    SetSQLiteParametersForCommand(cmd, cmdParams);

                    mycon.Open();
                    object result = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();

                    // No rows gives null and SQL NULL gives DBNull; both become 0, so a 0 result
                    // can't tell "no row" from a real zero.
                    if (result != null && result != DBNull.Value)
                    {
                        // A count(*) result such as 42L becomes 42; values beyond int range throw
                        // OverflowException and non-numeric text throws FormatException, neither
                        // of which is converted by the catch below.
                        return Convert.ToInt32(result);
                    }
                    else
                        return 0;
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// sql执行查询处理
        /// </summary>
        public object GetSingle(string strSql)
        {
            // The cast selects the SQLiteParameter[] overload, skipping placeholder rewriting.
            return GetSingle(strSql, (SQLiteParameter[])null);
        }

        /// <summary>
        /// 返回首行首列的值
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="parms"></param>
        /// <returns>首行首列的值</returns>
        public object GetSingle(string strSql, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            return GetSingle(strSql, sqlparameters);
        }

        /// <summary>
        /// 返回首行首列的值
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="cmdParams">参数合集</param>
        /// <returns>首行首列的值</returns>
        public object GetSingle(string strSql, SQLiteParameter[] cmdParams)
        {
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, mycon);
                    SetSQLiteParametersForCommand(cmd, cmdParams);

                    mycon.Open();
                    // Returns the raw value: null when there are no rows, DBNull.Value for SQL
                    // NULL, otherwise the provider's value for the first column.
                    return cmd.ExecuteScalar();
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecord"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public DataTable FindByPaging(string strSql, int startRecord, int maxRecord, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            // Note that the two paging overloads take their arguments in a different order.
            return FindByPaging(strSql, sqlparameters, startRecord, maxRecord);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecord"></param>
        /// <returns></returns>
        public DataTable FindByPaging(string strSql, SQLiteParameter[] cmdParams, int startRecord, int maxRecord)
        {
            using (SQLiteConnection mycon = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    // Appends SQLite's "LIMIT offset,count" form: startRecord 20 and maxRecord 10
                    // return rows 21 to 30; strSql must end where a LIMIT may follow, so without
                    // its own LIMIT or trailing semicolon, and without ORDER BY the page follows
                    // whatever order SQLite returns.
                    SQLiteCommand cmd = new SQLiteCommand(strSql + " LIMIT " + startRecord + "," + maxRecord, mycon);
                    SetSQLiteParametersForCommand(cmd, cmdParams);

                    mycon.Open();
                    DataTable ds = new DataTable();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds;
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 开始Sqlite事务
        /// </summary>
        /// <returns></returns>
        public SQLiteTransaction BeginSQLTrans()
        {
            // The connection opened here is owned by the returned transaction; the caller must
            // dispose both, reaching the connection through tran.Connection as WithSqliteTrans
            // does.
            SQLiteConnection conn = new SQLiteConnection(m_connectstring);
            conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>
        /// 放入事务中执行
        /// </summary>
        /// <param name="action"></param>
        public void WithSqliteTrans(ExecuteSqlAction action)
        {
            using (SQLiteTransaction tran = this.BeginSQLTrans())
            {
                // Captured before the action runs so the finally block can dispose the connection
                // whatever happens to the transaction.
                SQLiteConnection conn = tran.Connection;
                try
                {
                    action(tran);
                    // Reached only when the action returns normally; any exception from it skips
                    // the commit.
                    tran.Commit();
                }
                catch
                {
                    // Undoes everything the action ran, then rethrows the original exception with
                    // its stack intact.
                    tran.Rollback();
                    throw;
                }
                finally
                {
                    // The transaction is disposed here and again by the using block; the
                    // connection is disposed only here.
                    tran.Dispose();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行增删改语句
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="trans">数据库事务</param>
        /// <returns></returns>
        public int ExecuteSql(string strSql, SQLiteTransaction trans)
        {
            // The cast selects the SQLiteParameter[] overload with the transaction, so no
            // placeholder rewriting happens.
            return ExecuteSql(strSql, (SQLiteParameter[])null, trans);
        }

        /// <summary>
        /// Rewrites placeholders and runs inside trans; unlike ExecuteSqlNew, null parameter values
        /// are passed on unchanged rather than turned into DBNull.
        /// </summary>
        public int ExecuteSql(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);
            return ExecuteSql(strSql, sqlparameters, trans);
        }

        /// <summary>
        /// Runs on the transaction's already-open connection and never opens or closes it;
        /// trans.Connection is read while building the command, so trans must be non-null even
        /// though it is tested later, and parameters are added exactly as given.
        /// </summary>
        public int ExecuteSql(string strSql, SQLiteParameter[] cmdParams, SQLiteTransaction trans)
        {
            int result = 0;
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parm in cmdParams)
                        {
                            cmd.Parameters.Add(parm);
                        }
                    }
                    if (trans != null)
                    {
                        cmd.Transaction = trans;
                    }

                    result = cmd.ExecuteNonQuery();
                    return result;
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Same as the transactional ExecuteSql with object values, except that parameters go
        /// through SetSQLiteParametersForCommand, so null values bind as SQL NULL.
        /// </summary>
        public int ExecuteSqlNew(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);

            int result = 0;
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (sqlparameters != null)
                    {
                        SetSQLiteParametersForCommand(cmd, sqlparameters);
                    }
                    if (trans != null)
                    {
                        cmd.Transaction = trans;
                    }

                    result = cmd.ExecuteNonQuery();
                    return result;
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Rewrites placeholders, then reads inside trans, so the query sees changes the
        /// transaction has not committed yet.
        /// </summary>
        public DataTable GetDataNew(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            SQLiteParameter[] sqlparameters = SetSQLiteParameters(ref strSql, parms);

            return GetDataNew(strSql, trans, sqlparameters);
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="trans">数据库事务</param>
        /// <param name="cmdParams">参数合集</param>
        /// <returns>数据表</returns>
        public DataTable GetDataNew(string strSql, SQLiteTransaction trans, SQLiteParameter[] cmdParams)
        {
            // The transaction's connection is already open, so the adapter uses it as is and
            // leaves it open for later statements in the same transaction.
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    if (trans != null)
                    {
                        cmd.Transaction = trans;
                    }

                    DataTable ds = new DataTable();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds;
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 事务执行语句块
        /// </summary>
        /// <param name="lstSqliteParam">sql参数列表</param>
        /// <returns>成功：1，否则报错</returns>
        public int ExecuteSql(List<SQLiteTranParm> lstSqliteParam)
        {
            // A null or empty list reports success without touching the database.
            if (lstSqliteParam == null || lstSqliteParam.Count <= 0)
            {
                return 1;
            }
            SQLiteConnection conn = null;
            SQLiteTransaction trans = null;
            try
            {
                conn = new SQLiteConnection(m_connectstring);
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                // One transaction covers every item, so either all statements take effect or, on
                // any failure, none of them do.
                trans = conn.BeginTransaction();
                // A single command is reused, with its text, transaction and parameters reset for
                // each item in list order.
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.Connection = conn;
                    foreach (var item in lstSqliteParam)
                    {
                        cmd.CommandText = item.CommandText;
                        cmd.Transaction = trans;
                        if (item.SqlParam != null)
                        {
                            foreach (var parm in item.SqlParam)
                            {
                                cmd.Parameters.Add(parm);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        // Clearing after each item keeps one item's parameters from binding to the
                        // next statement; parameters are added as given, without DBNull
                        // substitution.
                        cmd.Parameters.Clear();
                    }
                }
                trans.Commit();
                // 1 is returned only after a successful commit; every failure throws instead of
                // returning another value.
                return 1;
            }
            catch (InvalidOperationException ex)
            {
                // Rolls back whatever earlier items ran; if the failure came before
                // BeginTransaction, trans is still null and there is nothing to roll back.
                if (trans != null && conn != null)
                {
                    trans.Rollback();
                }

                throw ex;
            }
            catch (SQLiteException ex)
            {
                if (trans != null && conn != null)
                {
                    trans.Rollback();
                }

                throw ex;
            }
            catch (Exception ex)
            {
                if (trans != null && conn != null)
                {
                    trans.Rollback();
                }

                throw ex;
            }
            finally
            {
                // Closes the connection on every exit path, success or failure.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Like the other transactional overloads: runs on trans.Connection, needs a non-null
        /// trans, adds parameters without DBNull substitution and returns the raw scalar as
        /// GetSingle does.
        /// </summary>
        public object GetSingle(string strSql, SQLiteTransaction trans, SQLiteParameter[] cmdParams)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parm in cmdParams)
                        {
                            cmd.Parameters.Add(parm);
                        }
                    }
                    if (trans != null)
                    {
                        cmd.Transaction = trans;
                    }
                    return cmd.ExecuteScalar();
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        #region 初始化数据库
         /// <summary>
        /// 初始化本地数据库服务
        /// </summary>
        private void InitLocalHelper()
        {
            #region 本地数据库服务
            // Points at m_path with UTF8 encoding; the other keywords are passed to the provider
            // as written.
            string strLocConn = "Data Source=" + m_path + ";Emulator=True;Encoding=UTF8";

            // The file is test-opened before the string is stored, so a failed open throws and
            // leaves m_connectstring at its previous value.
            if (!TestLite(strLocConn))
            {
                throw new Exception("本地数据库[" + m_path + "]连接失败！");
            }
            m_connectstring = strLocConn;
            // Order matters: the tables must exist before DeleteLogsFile runs its deletes against
            // them.
            CreateTables();
            UpdateSql();
            // The cleanup result is ignored, so a failed purge does not stop initialization.
            DeleteLogsFile();
            #endregion 本地数据库服务
        }

        /// <summary>
        /// 检测数据源是否可用
        /// </summary>
        /// <param name="strConn">数据连接</param>
        /// <returns></returns>
        public bool TestLite(string strConn)
        {
            // Any exception while opening, such as a bad path or a malformed connection string,
            // yields false instead of propagating.
            try
            {
                using (SQLiteConnection connBd = new SQLiteConnection(strConn))
                {
                    connBd.Open();
                    //检测连接是否成功
                    if (connBd.State != ConnectionState.Open)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除所有表格
        /// </summary>
        public void DropTables()
        {
            // Every table created in CreateTables is listed here.
            string strSql = @"
                drop table if exists DebugLog ;
                drop table if exists DeviceLog ;
                drop table if exists ErrorLog ;
                drop table if exists InfoLog ;
                drop table if exists LocalOperLog ;
                drop table if exists OtherLog ;
                drop table if exists PayLog ;
                drop table if exists PrintLog ;
                drop table if exists TakeawayLog ;
                drop table if exists WctLog ;
                drop table if exists WebServiceLog ;
                drop table if exists PrintContentLog ;
                drop table if exists WebApiLog ;
                drop table if exists PushLog ;
                drop table if exists PosOperLog ;
                drop table if exists SpecialOperLog ;
           ";
            // All statements travel in one command text through ExecuteSql(string); "if exists"
            // keeps already missing tables from raising an error.
            ExecuteSql(strSql);
        }

        /// <summary>
        /// 创建所有表格
        /// </summary>
        public void CreateTables()
        {
            string strSql = string.Empty;

            // Every statement uses "if not exists", so repeated calls from InitFace or from the
            // missing-table handling in ExecuteSql keep existing tables and rows as they are and
            // never alter their columns; the first fifteen tables share this column layout.
            strSql = @"
                create table if not exists DebugLog (
                    Id integer PRIMARY KEY AUTOINCREMENT, 
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists DeviceLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists ErrorLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists InfoLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists LocalOperLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists OtherLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists PayLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists PrintLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists TakeawayLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists WctLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);
            
            strSql = @"
                create table if not exists WebServiceLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists PrintContentLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists WebApiLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists PushLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            strSql = @"
                create table if not exists PosOperLog (
                    Id integer PRIMARY KEY AUTOINCREMENT,
	                OperDate datetime not null,
	                GLogEnum nvarchar(30) null,
                    Message nvarchar(512) null,
                    StackTrace nvarchar(2048) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);

            //特殊操作日志表
            strSql = @"
              create table if not exists SpecialOperLog(
                    Id integer PRIMARY KEY AUTOINCREMENT,
                    TenantId bigint not null,
                    BranchId bigint not null,
                    LogType int null,
	                LogAction int null,
	                OperDate datetime  null,
	                OperId bigint null,
	                OperCode nvarchar(50) null,
	                VerityCode nvarchar(50) null,
	                MachineName nvarchar(512) null,
	                BillType int null,
	                BillNo nvarchar(50) null,
                    Message nvarchar(512) null,
                    Version nvarchar(50) null,
                    Status int null,
                    UpLoadDate nvarchar(30) null
                )
            ";
            ExecuteSql(strSql);
        }

        /// <summary>
        /// 更新之前版本数据库使用用户的数据库表结构
        /// </summary>
        public void UpdateSql()
        {
        }

        /// <summary>
        /// 判断表格是否存在指定的列
        /// </summary>
        /// <param name="fieldName">列名</param>
        /// <param name="table">表名</param>
        /// <returns></returns>
        private bool HasField(string fieldName, string table)
        {
            // fieldName and table go into the SQL text as they are; "where 1 = 2" matches no rows,
            // so the statement only checks that table and column resolve.
            string sql = string.Format("select {0} from {1} where 1 = 2", fieldName, table);
            try
            {
                // Goes through ExecuteSql(string), so a missing table also triggers CreateTables
                // before the exception reaches the catch below.
                ExecuteSql(sql);
                return true;
            }
            catch
            {
                // Any failure, not only a missing column, is reported as false.
                return false;
            }
        }

        private bool DeleteLogsFile()
        {
            // The cutoff is SaveDays plus 31 days before now: with the default 7, rows whose
            // OperDate is more than 38 days old are deleted.
            double days = m_days + 31;
            string sql = "";
            try
            {
                //时间
                DateTime date = DateTime.Now.AddDays(-days);
                //调试日志
                sql = string.Format("Delete From DebugLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                // The cutoff is written as year-first text and compared with the stored OperDate;
                // with text dates this is a string comparison, which orders correctly only when
                // stored values use the same layout.
                ExecuteSql(sql);
                //设备日志
                sql = string.Format("Delete From DeviceLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                // Each table is purged by its own statement on its own connection; the first
                // failure jumps to the catch, so the tables after it keep their old rows.
                ExecuteSql(sql);
                //异常日志
                sql = string.Format("Delete From ErrorLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //信息日志
                sql = string.Format("Delete From InfoLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //操作日志
                sql = string.Format("Delete From LocalOperLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //其他日志
                sql = string.Format("Delete From OtherLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //支付日志
                sql = string.Format("Delete From PayLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //打印日志
                sql = string.Format("Delete From PrintLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //外卖日志
                sql = string.Format("Delete From TakeawayLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From WctLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From WebServiceLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);
                //打印内容日志
                sql = string.Format("Delete From PrintContentLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From WebApiLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From PushLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From PosOperLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                ExecuteSql(sql);

                sql = string.Format("Delete From SpecialOperLog Where  OperDate<'{0}';", date.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                // SpecialOperLog rows with a NULL OperDate never satisfy the comparison and are
                // kept.
                ExecuteSql(sql);
            }
            catch (Exception)
            {
                // Any exception, including a missing table, which also triggers CreateTables,
                // yields false; InitLocalHelper ignores this result.
                return false;
            }
            // True means every delete statement ran.
            return true;
        }
        #endregion
    }
}

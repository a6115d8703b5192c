using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Data.SqlClient;
using System.Linq;

namespace EvmeTor.Einvoice
{
    /// <summary>
    /// Sqlite数据库链接-帮助类
    /// </summary>
    public class SqliteHelper
    {
      
        public SqliteHelper(string dbFile, string password)
        {
            // A null, empty or whitespace path throws ArgumentException before any connection
            // string is built.
            if (string.IsNullOrWhiteSpace(dbFile))
            {
                throw new ArgumentException("参数：dbFile无效.");
            }

            // Only null or empty counts as no password, so a whitespace password such as "  "
            // still takes the password branch.
            if (string.IsNullOrEmpty(password))
            {
                this.ConnectionString = string.Format("Data Source={0};Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;",
                    dbFile);
            }
            else
            {
                // NewDatabase=True is added only when the file is missing at construction time.
                // For a missing file the string reads Data
                // Source=path;NewDatabase=True;Password=...; and for an existing file the flag is
                // left out.
                ConnectionString = string.Format("Data Source={0};{1}Password={2};Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;",
                    dbFile, File.Exists(dbFile) ? "" : "NewDatabase=True;", password);
            }

            // The static constructor normally creates the cache before any instance exists, so
            // this assigns only when the field is still null.
            if (_cachedTableColumns == null)
            {
                _cachedTableColumns = new Hashtable();
            }
        }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString { get; private set; }
        /// <summary>
        /// 设置或获取命令的等待时间
        /// </summary>
        public int CommandTimeout { get; set; }



        #region 终极执行方法
        /// <summary>
        /// Opens a new connection for this one command and returns the affected row count reported
        /// by the provider. Parameters are attached only when at least one is passed, so a null or
        /// empty array leaves the command without any.
        /// </summary>
        public int ExecuteNonQuery(String cmdText, System.Data.CommandType cmdType, params DbParameter[] paras)
        {
            int num = 0;
            using (DbConnection dbConn = new SQLiteConnection(ConnectionString))
            {
                DbCommand command = dbConn.CreateCommand();
                command.CommandText = cmdText;

                if (paras != null && paras.Length > 0)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddRange(paras);
                }
                // The using block disposes the connection even when ExecuteNonQuery throws and the
                // explicit Close and Dispose below are skipped.
                dbConn.Open();
                num = command.ExecuteNonQuery();
                dbConn.Close();
                dbConn.Dispose();
            }
            return num;
        }

        /// <summary>
        /// 支持事务批量插入
        /// </summary>
        /// <param name="cmdDic"></param>
        /// <returns></returns>
        public bool ExecuteNonQuery(IDictionary<String, DbParameter[]> cmdDic)
        {
            bool result = false;
            // Runs each key of the dictionary as a text command with its parameter array, on one
            // connection inside one transaction, so a failure rolls back the statements already
            // run. Statements run in the dictionary's key order. Because the key is the SQL text,
            // one statement cannot appear twice with different parameter sets.
            using (DbConnection dbConn = new SQLiteConnection(ConnectionString))
            {
                DbTransaction transaction = null;
                DbCommand command = dbConn.CreateCommand();
                try
                {
                    dbConn.Open();
                    transaction = dbConn.BeginTransaction();
                    command.Transaction = transaction;
                    foreach (String item in cmdDic.Keys)
                    {
                        command.CommandText = item;
                        command.CommandType = System.Data.CommandType.Text;
                        if (cmdDic[item] != null && cmdDic[item].Length > 0)
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddRange(cmdDic[item]);
                        }
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    // Rollback runs only if Open and BeginTransaction both succeeded and the
                    // connection is still open.
                    if (transaction != null)
                    {
                        if (dbConn.State == ConnectionState.Open)
                        {
                            transaction.Rollback();
                        }
                    }
                    ELogger.Error(ex);
                    string ps = string.Empty;
                    // The log lists the parameters attached to the command at the moment of
                    // failure, followed by its SQL text and the full exception.
                    foreach (DbParameter kkk in command.Parameters)
                    {
                        ps += "\r " + kkk.ParameterName + ":" + kkk.Value + "  ";
                    }
                    // The file sits in the application's base directory and is appended to, so
                    // entries from earlier failures are kept.
                    var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExecuteNonQueryException.txt");
                    File.AppendAllText(path, "\r\n   ------------" + DateTime.Now + "\r\n" + command.CommandText + " /// " + ps + "\r\n异常：" + ex.ToString());
                    // Rethrowing keeps the original stack trace.
                    throw;
                }
            }
            // This line is reached only after Commit, so the value here is true; failures leave
            // through the rethrow instead.
            return result;
        }

        /// <summary>
        /// 执行一次Sql命令返回DataSet数据集
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdType"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public System.Data.DataSet ExecuteQueryAsDataSet(String cmdText, System.Data.CommandType cmdType = System.Data.CommandType.Text, params DbParameter[] paras)
        {
            System.Data.DataSet dts = new System.Data.DataSet("DataSet");
            // The adapter builds its own connection from the string, and Fill opens and closes it.
            // Each result set of the command becomes a separate table in the returned DataSet.
            using (DbDataAdapter dadp = new SQLiteDataAdapter(cmdText, ConnectionString))
            {
                dadp.SelectCommand.CommandType = cmdType;
                if (paras != null && paras.Length > 0)
                {
                    dadp.SelectCommand.Parameters.Clear();
                    dadp.SelectCommand.Parameters.AddRange(paras);
                }
                dadp.Fill(dts);
            }
            return dts;
        }
        /// <summary>
        /// 执行一次Sql命令返回DataTable数据表
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdType"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public System.Data.DataTable ExecuteQueryAsDataTable(String cmdText, System.Data.CommandType cmdType = System.Data.CommandType.Text, params DbParameter[] paras)
        {
            // Only the first result set is loaded into this table. A query that matches no rows
            // gives an empty table with its columns, not null.
            System.Data.DataTable dts = new System.Data.DataTable("DataTable");
            using (DbDataAdapter dadp = new SQLiteDataAdapter(cmdText, ConnectionString))
            {
                dadp.SelectCommand.CommandType = cmdType;
                if (paras != null && paras.Length > 0)
                {
                    dadp.SelectCommand.Parameters.Clear();
                    dadp.SelectCommand.Parameters.AddRange(paras);
                }
                dadp.Fill(dts);
            }
            return dts;
        }
        /// <summary>
        /// 执行一次Sql命令返回单行单列
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdType"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public object ExecuteQueryAsSingle(String cmdText, System.Data.CommandType cmdType = System.Data.CommandType.Text, params DbParameter[] paras)
        {
            // ExecuteScalar returns the first column of the first row, or null when there are no
            // rows; a SQL NULL value comes back as DBNull.
            object result = null;
            using (SQLiteConnection dbConn = new SQLiteConnection(ConnectionString))
            {
                SQLiteCommand command = dbConn.CreateCommand();
                command.CommandText = cmdText;
                command.CommandType = cmdType;
                if (paras != null && paras.Length > 0)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddRange(paras);
                }
                dbConn.Open();
                result = command.ExecuteScalar();
                dbConn.Close();
            }
            return result;
        }

        /// <summary>  
        /// 缓存各个表的表结构，可用于检测某个字段是否在表中存在  
        /// </summary>  
        private static Hashtable _cachedTableColumns;

        /// <summary>
        /// 构造函数
        /// </summary>
        static SqliteHelper()
        {
            // The static constructor runs once per process, so the cache is shared by every
            // instance. Its entries are keyed by table name alone, even for instances that point
            // at different database files.
            if (_cachedTableColumns == null)
            {
                _cachedTableColumns = new Hashtable();
            }
        }



        /// <summary>
        /// 检测某个字段是否在某个表中存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool HasColumnExists(string tableName, string columnName)
        {
            DataTable tableColumns = null;
            //检查缓存  
            if (_cachedTableColumns.Contains(tableName))
            {
                tableColumns = _cachedTableColumns[tableName] as DataTable;
            }
            else
            {
                // The name is wrapped in double quotes and any embedded quote is doubled, so my"t
                // becomes "my""t".
                var cmdText = string.Format("PRAGMA table_info(\"{0}\")", tableName.Replace("\"", "\"\""));
                tableColumns = this.ExecuteQueryAsDataTable(cmdText);
                if (tableColumns != null && tableColumns.Rows.Count > 0)
                {
                    lock (_cachedTableColumns.SyncRoot)
                    {
                        _cachedTableColumns[tableName] = tableColumns;
                    }
                }
            }

            var hasColumn = tableColumns.Rows.OfType<DataRow>().Any(r => r["name"].ToString().Equals(columnName, System.StringComparison.CurrentCultureIgnoreCase));
            return hasColumn;
        }

        /// <summary>
        /// 如果使用Sqlite脚本修改了某个表的表结构，这个方法可以清除一个表的表结构缓存，这样可以使新的表结构生效用于数据访问。
        /// </summary>
        /// <param name="tableName"></param>
        public void RemoveCachedTableSchema(string tableName)
        {
            // Removing a name that is not cached does nothing. After removal, the next
            // HasColumnExists call for that name reads the schema again.
            if (_cachedTableColumns.ContainsKey(tableName))
            {
                _cachedTableColumns.Remove(tableName);
            }
        }
        #endregion

        /// <summary>
        /// 启动事务
        /// </summary>
        /// <returns></returns>
        public System.Data.IDbTransaction BeginTransaction()
        {
            // The connection is not disposed here. The caller reaches it through the transaction's
            // Connection property and must close it after commit or rollback.
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();
            return tran;
        }


        /// <summary>
        /// 修改数据库密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool ChangePassWord(String pwd)
        {
            bool result = true;
            using (SQLiteConnection dbConn = new SQLiteConnection(ConnectionString))
            {
                dbConn.Open();
                // ConnectionString is updated below to the new password; any other instance built
                // with the old password will fail to open the database afterwards.
                dbConn.ChangePassword(pwd);
                dbConn.Close();
                dbConn.Dispose();
            }
            // The builder parses the current string, so only the Password key changes and all
            // other settings are kept.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            // An empty or null pwd drops the Password key, so later connections open without a
            // password, as in the constructor's password-less form.
            if (string.IsNullOrEmpty(pwd))
            {
                builder.Remove("Password");
            }
            else
            {
                builder["Password"] = pwd;
            }
            // Every later method call on this instance builds its connections from this rewritten
            // string.
            ConnectionString = builder.ConnectionString;
            return result;
        }
    }
}

namespace EVMETOR.Middleware.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using EVMETOR.Core;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data.Query;

    public class SqliteHelper : IDatabaseHelper
    {
        private static Object _locker = new Object();
        private static Hashtable _cachedTableColumns = null;
        /// <summary>
        /// Throws ArgumentException when dbFile is null, empty or whitespace. A null or empty
        /// password gives a string without a Password key. Otherwise Password is added, and
        /// NewDatabase=True is added only when the file does not exist at construction time.
        /// </summary>
        public SqliteHelper(string dbFile, string password)
        {
            if (string.IsNullOrWhiteSpace(dbFile))
            {
                throw new ArgumentException("参数：dbFile无效.");
            }

            if (String.IsNullOrEmpty(password))
            {
                // Both variants open the file in WAL journal mode with Synchronous=Off, which
                // favours write speed over durability on power loss.
                this.ConnectionString = String.Format("Data Source={0};Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;", dbFile);
            }
            else
            {
                this.ConnectionString = String.Format("Data Source={0};{1}Password={2};Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;", dbFile, (File.Exists(dbFile) ? "" : "NewDatabase=True;"), password);
            }
            if (_cachedTableColumns == null)
            {
                _cachedTableColumns = new Hashtable();
            }
        }

        public string ConnectionString { get; private set; }

        public int CommandTimeout { get; set; }

        /// <summary>
        /// Returns the affected-row count from DbCommand.ExecuteNonQuery. The using block disposes
        /// the connection even when the command throws.
        /// </summary>
        public int ExecuteNonQuery(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            int rtv = 0;
            bool isEntered = false;
            using (DbConnection conn = new SQLiteConnection(this.ConnectionString))
            {
                Monitor.TryEnter(_locker, 600, ref isEntered);
                if (isEntered)
                {
                    Monitor.Exit(_locker);
                }

                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = cmdText;
                if (paras != null && paras.Length != 0)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(paras);
                }
                conn.Open();
                rtv = cmd.ExecuteNonQuery();
                conn.Close();
                conn.Dispose();
            }
            return rtv;
        }

        /// <summary>
        /// Runs every key of cmdDic as SQL text, with its parameter array, inside one transaction
        /// on one connection, so all statements commit or none do. It returns true after Commit. On
        /// any exception it rolls back, logs and rethrows, so a caller sees either true or an
        /// exception. Because the statements are dictionary keys, the same SQL text can appear only
        /// once per call.
        /// </summary>
        public bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic)
        {
            bool ret = false;
            bool isEntered = false;
            using (DbConnection conn = new SQLiteConnection(this.ConnectionString))
            {
                DbTransaction trans = null;
                DbCommand cmd = conn.CreateCommand();
                try
                {
                    Monitor.TryEnter(_locker, 600, ref isEntered);
                    if (isEntered)
                    {
                        Monitor.Exit(_locker);
                    }
                    conn.Open();
                    trans = conn.BeginTransaction();
                    cmd.Transaction = trans;
                    // One DbCommand is reused for every statement; only its text and parameters
                    // change between iterations.
                    foreach (string key in cmdDic.Keys)
                    {
                        cmd.CommandText = key;
                        cmd.CommandType = CommandType.Text;
                        if (cmdDic[key] != null && cmdDic[key].Length != 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddRange(cmdDic[key]);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;

                    // Rollback is attempted only when a transaction was begun and the connection
                    // is still open. A failure inside Open leaves trans null, so nothing is rolled
                    // back.
                    if (trans != null && conn.State == ConnectionState.Open)
                    {
                        trans.Rollback();
                    }

                    Logger.Error(ex, true);

                    #region 写文件日志---创建目录, 出现异常后，直接写异常
                    // Collects the failing command's parameters as "name:value" pairs; a null
                    // value prints as empty text.
                    String typeParam = String.Empty;
                    foreach (DbParameter param in cmd.Parameters)
                    {
                        typeParam += "\r " + param.ParameterName + ":" + (param.Value == null ? null : param.Value.ToString()) + "  ";
                    }

                    // The log folder sits under the application base directory and is created on
                    // the first failure. Each day gets its own file, named
                    // ExecuteNonQueryException- plus the current date in yyyy-MM-dd form, and
                    // entries are appended to it.
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog"))
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog");
                    }
                    // cmd.CommandText still holds the statement that was running when the
                    // exception occurred, or the last statement if Commit itself failed.
                    File.AppendAllText(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\ExecuteNonQueryExceptionLog\\ExecuteNonQueryException-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", "\r\n   ------------" + DateTime.Now.ToString() + "\r\n" + cmd.CommandText + " /// " + typeParam + "\r\n异常：" + ex.ToString() + "\r\n");
                    #endregion
                    // A bare throw keeps the original exception and stack trace, so the caller
                    // still sees the failure after it has been logged.
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// DbDataAdapter.Fill opens and closes the connection itself, so no explicit Open is
        /// needed. Each result set of cmdText becomes one table of the returned DataSet.
        /// </summary>
        public DataSet ExecuteQueryAsDataSet(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            DataSet dataSet = new DataSet("DataSet");
            using (DbDataAdapter adapter = new SQLiteDataAdapter(cmdText, this.ConnectionString))
            {
                adapter.SelectCommand.CommandType = cmdType;
                if (paras != null && paras.Length != 0)
                {
                    adapter.SelectCommand.Parameters.Clear();
                    adapter.SelectCommand.Parameters.AddRange(paras);
                }
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        public DataTable ExecuteQueryAsDataTable(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            // The table is named DataTable and comes back empty, not null, when the query returns
            // no rows.
            DataTable dataTable = new DataTable("DataTable");
            using (DbDataAdapter adapter = new SQLiteDataAdapter(cmdText, this.ConnectionString))
            {
                adapter.SelectCommand.CommandType = cmdType;
                if (paras != null && paras.Length != 0)
                {
                    adapter.SelectCommand.Parameters.Clear();
                    adapter.SelectCommand.Parameters.AddRange(paras);
                }
                adapter.Fill(dataTable);
            }
            return dataTable;
        }


        /// <summary>
        /// All three generic readers delegate to DatabaseHelperExtension, passing this instance as
        /// the helper to run the query.
        /// </summary>
        public IList<T> ExecuteQueryAsList<T>(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras) where T : new()
        {
            return DatabaseHelperExtension.ExecuteQueryAsList<T>(this, cmdText, cmdType, paras);
        }

        public IList<T> ExecuteQueryAsListWithMapper<T>(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras) where T : new()
        {
            return DatabaseHelperExtension.ExecuteQueryAsListWithMapper<T>(this, cmdText, cmdType, paras);
        }

        public IList<T> GetAll<T>() where T : new()
        {
            return DatabaseHelperExtension.GetAll<T>(this);
        }

        /// <summary>
        /// ExecuteScalar yields the first column of the first row. It returns null when there are
        /// no rows and DBNull.Value when that cell is NULL, so callers must check for both.
        /// </summary>
        public object ExecuteQueryAsSingle(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            object obj = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.ConnectionString))
            {
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = cmdText;
                cmd.CommandType = cmdType;
                if (paras != null && paras.Length != 0)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(paras);
                }
                conn.Open();
                obj = cmd.ExecuteScalar();
                conn.Close();
            }
            return obj;
        }

        /// <summary>
        /// Runs once before the type is first used, so the cache exists before any instance
        /// constructor or method touches it.
        /// </summary>
        static SqliteHelper()
        {
            if (_cachedTableColumns == null)
            {
                _cachedTableColumns = new Hashtable();
            }
        }

        /// <summary>
        /// 判断数据表中列是否存在
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="columnName">列名</param>
        /// <returns></returns>
        public bool HasColumnExists(string tableName, string columnName)
        {
            DataTable columns = null;
            // A cached entry is used as is, so columns added after it was loaded stay invisible
            // until RemoveCachedTableSchema drops it.
            if (_cachedTableColumns.Contains(tableName))
            {
                columns = _cachedTableColumns[tableName] as DataTable;
            }
            else
            {
                string cmdText = string.Format("PRAGMA table_info({0})", tableName);
                columns = this.ExecuteQueryAsDataTable(cmdText);
                // A missing table yields zero rows and is not cached. It is queried again on the
                // next call, and the method returns false.
                if (columns != null && columns.Rows.Count > 0)
                {
                    // Writes lock the Hashtable's SyncRoot. Two callers may still query the same
                    // table at once; the later write just replaces the earlier entry.
                    lock (_cachedTableColumns.SyncRoot)
                    {
                        _cachedTableColumns[tableName] = columns;
                    }
                }
            }
            // Matching ignores case under the current culture. Example: for a table with columns
            // Id and Name, asking for "name" returns true and asking for "Age" returns false.
            return columns.Rows.OfType<DataRow>().Any(r => r["name"].ToString().Equals(columnName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Drops one table's cached column list so the next HasColumnExists call reloads it. A name
        /// that is not in the cache is ignored.
        /// </summary>
        public void RemoveCachedTableSchema(string tableName)
        {
            if (_cachedTableColumns.ContainsKey(tableName))
            {
                _cachedTableColumns.Remove(tableName);
            }
        }

        public DbParameter[] GetParametersFromEntity(object entity, string sql)
        {
            if (entity == null)
            {
                return new DbParameter[0];
            }
            // Each name found here is compared after dropping its first character, so the list is
            // expected to hold prefixed names such as @Id.
            IList<string> pNames = MsSqlHelper.FindQueryParmeters(sql);
            IList<DbParameter> paramList = new List<DbParameter>();
            // EntityMappingCollection.Mappings is indexed by the entity type's full name. The
            // resulting list keeps the mapping's order, not the order of the names in sql.
            List<PropertyMapping> props = EntityMappingCollection.Mappings[entity.GetType().FullName].PropertyMappingCollection
                .Where(prop => pNames.Any(p => p.Substring(1).Equals(prop.ColumnName, StringComparison.CurrentCultureIgnoreCase))).ToList();
            // When fewer properties match than names were found, the call throws
            // InvalidOperationException before any parameter is built.
            if (props.Count < pNames.Count)
            {
                throw new InvalidOperationException("缺少参数!");
            }
            foreach (PropertyMapping map in props)
            {
                object value = map.Property.GetValue(entity, null);
                // A null property value is sent as DBNull.Value so the column receives SQL NULL.
                if (value == null)
                {
                    value = DBNull.Value;
                }
                System.Data.DbType dbType = map.Property.PropertyType.ToDbType();
                // DbType comes from the property's CLR type through ToDbType, and Size comes from
                // the mapping's MaxLength.
                var param = new SQLiteParameter("@" + map.ColumnName, value) { DbType = dbType, Size = map.MaxLength };
                paramList.Add(param);
            }
            return paramList.ToArray();
        }

        /// <summary>
        /// Without a mapping, the parameter's type is left as the SQLiteParameter constructor sets
        /// it from paraValue. With a mapping, Size and DbType come from it, the same way as in
        /// GetParametersFromEntity.
        /// </summary>
        public DbParameter CreateParameter(string paraName, object paraValue, ParameterDirection direction = ParameterDirection.Input, PropertyMapping mapping = null)
        {
            var param = new SQLiteParameter(paraName, paraValue) { Direction = direction };
            if (mapping != null)
            {
                param.Size = mapping.MaxLength;
                param.DbType = mapping.Property.PropertyType.ToDbType();
            }

            return param;
        }

        /// <summary>
        /// Returns an unopened connection; the caller opens and disposes it.
        /// </summary>
        public DbConnection CreateConnection()
        {
            return new SQLiteConnection(this.ConnectionString);
        }

        /// <summary>
        /// The new connection stays open and is reachable only through the returned transaction's
        /// Connection, so the caller must dispose both after commit or rollback.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            var conn = new SQLiteConnection(this.ConnectionString);
            conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>
        /// CPQuery is not supported here; both CPQuery overloads throw NotSupportedException.
        /// </summary>
        public DataSet ExecuteQueryAsDataSet(CPQuery query)
        {
            throw new NotSupportedException();
        }

        public DataTable ExecuteQueryAsDataTable(CPQuery query)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Rekeys the database file with pwd on a new connection while holding _locker, waiting at
        /// most 600 ms to acquire it.
        /// </summary>
        public bool ChangePassWord(string pwd)
        {
            bool flag = true;

            bool isEntered = false;
            using (SQLiteConnection conn = new SQLiteConnection(this.ConnectionString))
            {
                Monitor.TryEnter(_locker, 600, ref isEntered);
                if (!isEntered)
                {
                    return flag;
                }
                try
                {
                    conn.Open();
                    conn.ChangePassword(pwd);
                }
                finally
                {
                    // The lock is released in finally even when Open or ChangePassword throws, and
                    // such an exception leaves ConnectionString unchanged.
                    if (isEntered)
                    {
                        Monitor.Exit(_locker);
                    }
                }
                // Rebuilding through SQLiteConnectionStringBuilder replaces only the Password key,
                // so the other settings stay and every later connection from this instance uses
                // the new password.
                this.ConnectionString = new SQLiteConnectionStringBuilder(this.ConnectionString) { Password = pwd }.ConnectionString;
                conn.Close();
                conn.Dispose();
            }
            return flag;
        }
    }
}

namespace EVMETOR.Middleware.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text.RegularExpressions;
    using EVMETOR.Core;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data.Query;
    using Npgsql;

    /// <summary>
    /// PostgreSQL access of the branch database. Execute, Query, ExecuteScalar and the
    /// Begin/Complete/AbortTransaction calls come from NPoco (SQL with @0, @1... placeholders);
    /// the IDatabaseHelper calls take DbParameters. Both run on the same connection, so they share
    /// an open transaction.
    /// </summary>
    public class PGSqlHelper : NPoco.Database, IDatabaseHelper
    {
        private static readonly Regex ParameterPattern = new Regex(@"(?<![@\w])[@:]([A-Za-z_][A-Za-z0-9_]*)", RegexOptions.Compiled);
        // Names quoted as SQL Server/SQLite quote them ([ch_billno], as the entity mappings write
        // their statements) are plain names in PostgreSQL.
        private static readonly Regex BracketName = new Regex(@"\[([A-Za-z_][A-Za-z0-9_]*)\]", RegexOptions.Compiled);
        private readonly Dictionary<string, HashSet<string>> _tableColumns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public PGSqlHelper(string connectionString)
            : base(connectionString, NPoco.DatabaseType.PostgreSQL, NpgsqlFactory.Instance)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("数据库连接字符串非法!");
            }
            this.EnableNamedParams = true;
            this.CommandTimeout = 30;
        }

        /// <summary>
        /// True: placeholders are read NPoco's way (@0, @1... or a property of an argument).
        /// False: the SQL goes out as written and DbParameter arguments are bound by their names.
        /// </summary>
        public bool EnableNamedParams { get; set; }

        /// <summary>
        /// True: the named placeholders of DbParameter arguments (@name) are renumbered to @0,
        /// @1... in the order of the arguments before NPoco reads them.
        /// </summary>
        public bool ReNameParams { get; set; }

        /// <summary>
        /// Runs a statement; see EnableNamedParams and ReNameParams for the placeholders. DbParameter
        /// arguments are bound by their names.
        /// </summary>
        public new int Execute(string sql, params object[] args)
        {
            if (this.EnableNamedParams && !this.ReNameParams && !HasDbParameters(args))
            {
                return base.Execute(sql, args);
            }
            return Run(sql, CommandType.Text, args, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// The first value of a query as T (default when there is none); DbParameter arguments are
        /// bound by their names, as in Execute.
        /// </summary>
        public new T ExecuteScalar<T>(string sql, params object[] args)
        {
            if (!HasDbParameters(args))
            {
                return base.ExecuteScalar<T>(sql, args);
            }
            object value = Run(sql, CommandType.Text, args, cmd => cmd.ExecuteScalar());
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>
        /// Reads the result of a query into a DataTable.
        /// </summary>
        public DataTable FillDataTable(string sql, params object[] args)
        {
            return Run(sql, CommandType.Text, args, cmd =>
            {
                var dt = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            });
        }

        /// <summary>
        /// A string parameter of the given type.
        /// </summary>
        public DbParameter NewAnsiDbParameter(string name, DbType dbType, object value)
        {
            return new NpgsqlParameter(name.StartsWith("@") ? name : "@" + name, value ?? DBNull.Value) { DbType = dbType };
        }

        /// <summary>
        /// Whether the operator holds the purview with the given detail flag; operator 0000 holds
        /// every purview.
        /// </summary>
        public bool CheckHasPermission(string operId, string purviewNo, string detailFlag)
        {
            if ((operId ?? string.Empty).Trim() == "0000")
            {
                return true;
            }
            object count = ExecuteQueryAsSingle("select count(0) from selrofen_sys_oper_purview where vch_operID = @operid and rtrim(ch_purviewno) = @purviewno and ch_detailflag = @detailflag",
                CommandType.Text,
                CreateParameter("@operid", (operId ?? string.Empty).Trim()),
                CreateParameter("@purviewno", purviewNo),
                CreateParameter("@detailflag", detailFlag));
            return Convert.ToInt32(count) > 0;
        }

        private T Run<T>(string sql, CommandType cmdType, object[] args, Func<DbCommand, T> action)
        {
            // Inside a transaction the connection stays open: closing it would roll the
            // transaction back before CompleteTransaction commits it.
            bool inTransaction = this.Transaction != null;
            if (!inTransaction) this.OpenSharedConnection();
            try
            {
                using (DbCommand cmd = BuildCommand(sql, cmdType, args))
                {
                    T result = action(cmd);
                    cmd.Parameters.Clear();
                    return result;
                }
            }
            finally
            {
                if (!inTransaction) this.CloseSharedConnection();
            }
        }

        private DbCommand BuildCommand(string sql, CommandType cmdType, object[] args)
        {
            sql = BracketName.Replace(sql, "$1");
            args = Flatten(args);
            var dbParams = args.OfType<DbParameter>().ToList();
            if (this.EnableNamedParams && dbParams.Count == args.Length && dbParams.Count > 0 && this.ReNameParams)
            {
                // @name -> @index of the parameter, so NPoco binds the values by position.
                sql = ParameterPattern.Replace(sql, m =>
                {
                    int index = dbParams.FindIndex(p => p.ParameterName.TrimStart('@', ':').Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                    return index < 0 ? m.Value : "@" + index;
                });
                args = dbParams.Select(p => p.Value).ToArray();
            }
            if (this.EnableNamedParams && args.OfType<DbParameter>().Count() == 0)
            {
                return this.CreateCommand(this.Connection, cmdType, sql, args);
            }
            DbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = cmdType;
            cmd.CommandTimeout = this.CommandTimeout;
            cmd.Transaction = this.Transaction;
            foreach (DbParameter p in args.OfType<DbParameter>())
            {
                if (p.Value == null) p.Value = DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static bool HasDbParameters(object[] args)
        {
            return Flatten(args).OfType<DbParameter>().Any();
        }

        private static object[] Flatten(object[] args)
        {
            if (args == null) return new object[0];
            var list = new List<object>();
            foreach (object arg in args)
            {
                var array = arg as DbParameter[];
                if (array != null) list.AddRange(array);
                else if (!(arg is CommandType)) list.Add(arg);
            }
            return list.ToArray();
        }

        #region IDatabaseHelper

        int IDatabaseHelper.CommandTimeout
        {
            get { return this.CommandTimeout; }
            set { this.CommandTimeout = value; }
        }

        public int ExecuteNonQuery(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            return Run(cmdText, cmdType, new object[] { paras }, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs every command in one transaction: all are kept or none.
        /// </summary>
        public bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic)
        {
            try
            {
                base.BeginTransaction();
                foreach (var item in cmdDic)
                {
                    ExecuteNonQuery(item.Key, CommandType.Text, item.Value);
                }
                base.CompleteTransaction();
                return true;
            }
            catch (Exception ex)
            {
                base.AbortTransaction();
                Logger.Error(ex, true);
                return false;
            }
        }

        public DataSet ExecuteQueryAsDataSet(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            return Run(cmdText, cmdType, new object[] { paras }, cmd =>
            {
                var ds = new DataSet();
                using (DbDataAdapter adapter = NpgsqlFactory.Instance.CreateDataAdapter())
                {
                    adapter.SelectCommand = cmd;
                    adapter.Fill(ds);
                }
                return ds;
            });
        }

        public DataSet ExecuteQueryAsDataSet(CPQuery query)
        {
            return ExecuteQueryAsDataSet(query.ToString(), CommandType.Text, query.GetQueryParamters());
        }

        public DataTable ExecuteQueryAsDataTable(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            DataSet ds = ExecuteQueryAsDataSet(cmdText, cmdType, paras);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        public DataTable ExecuteQueryAsDataTable(CPQuery query)
        {
            return ExecuteQueryAsDataTable(query.ToString(), CommandType.Text, query.GetQueryParamters());
        }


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

        public object ExecuteQueryAsSingle(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            return Run(cmdText, cmdType, new object[] { paras }, cmd => cmd.ExecuteScalar());
        }

        public bool HasColumnExists(string tableName, string columnName)
        {
            HashSet<string> columns;
            lock (_tableColumns)
            {
                _tableColumns.TryGetValue(tableName, out columns);
            }
            if (columns == null)
            {
                DataTable dt = ExecuteQueryAsDataTable("select column_name from information_schema.columns where table_name = @table", CommandType.Text,
                    CreateParameter("@table", tableName.ToLower()));
                columns = new HashSet<string>(dt.Rows.Cast<DataRow>().Select(r => r[0].TryStr()), StringComparer.OrdinalIgnoreCase);
                lock (_tableColumns)
                {
                    _tableColumns[tableName] = columns;
                }
            }
            return columns.Contains(columnName);
        }

        public void RemoveCachedTableSchema(string tableName)
        {
            lock (_tableColumns)
            {
                _tableColumns.Remove(tableName);
            }
        }

        public DbParameter[] GetParametersFromEntity(object entity, string sql)
        {
            return DatabaseHelperExtension.FromEntity(this, entity, sql);
        }

        DbConnection IDatabaseHelper.CreateConnection()
        {
            return new NpgsqlConnection(ConnectionString);
        }

        public DbParameter CreateParameter(string paraName, object paraValue, ParameterDirection direction = ParameterDirection.Input, PropertyMapping mapping = null)
        {
            var param = new NpgsqlParameter(paraName, paraValue ?? DBNull.Value) { Direction = direction };
            Type propertyType = mapping != null && mapping.Property != null ? mapping.Property.PropertyType : null;
            if (paraValue is string || (paraValue == null && propertyType == typeof(string)))
            {
                // Text values go untyped, as literals do, so the server reads them as the column's
                // type (the callers pass dates and numbers as text too, the entities their UUID).
                param.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown;
                if (mapping != null && mapping.MaxLength > 0)
                {
                    param.Size = mapping.MaxLength;
                }
            }
            else if (propertyType != null)
            {
                param.DbType = propertyType.ToDbType();
            }
            return param;
        }

        /// <summary>
        /// Starts a transaction on this helper's connection. The callers end it through the
        /// returned transaction (Commit, Rollback, or Dispose rolling back what is still open),
        /// which ends it here too, so the next BeginTransaction starts a new one.
        /// </summary>
        IDbTransaction IDatabaseHelper.BeginTransaction()
        {
            base.BeginTransaction();
            return new HelperTransaction(this);
        }

        private sealed class HelperTransaction : IDbTransaction
        {
            private readonly PGSqlHelper _helper;
            private readonly IDbTransaction _transaction;
            private bool _ended;

            public HelperTransaction(PGSqlHelper helper)
            {
                _helper = helper;
                _transaction = helper.Transaction;
            }

            public IDbConnection Connection { get { return _ended ? null : _transaction.Connection; } }

            public IsolationLevel IsolationLevel { get { return _transaction.IsolationLevel; } }

            public void Commit()
            {
                _ended = true;
                _helper.CompleteTransaction();
            }

            public void Rollback()
            {
                _ended = true;
                _helper.AbortTransaction();
            }

            public void Dispose()
            {
                // Only a transaction still open on the helper is rolled back (one ended through
                // the helper's CompleteTransaction/AbortTransaction is left alone).
                if (!_ended && _helper.Transaction == _transaction)
                {
                    Rollback();
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Dapper's form of Execute (sql:, param:) that the WCT3 services call: each property of param
    /// binds the placeholder of its name (@Name or :Name).
    /// </summary>
    public static class PGSqlHelperExtensions
    {
        public static int Execute(this PGSqlHelper helper, string sql, object param)
        {
            var paras = param.GetType().GetProperties()
                .Select(p => helper.CreateParameter("@" + p.Name, p.GetValue(param, null) ?? DBNull.Value))
                .ToArray();
            return helper.ExecuteNonQuery(sql, CommandType.Text, paras);
        }
    }
}

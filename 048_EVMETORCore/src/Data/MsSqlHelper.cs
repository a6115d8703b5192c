using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data.Query;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// SQL Server上的IDatabaseHelper实现:每次调用打开自己的连接,返回前关闭
    /// </summary>
    public class MsSqlHelper : IDatabaseHelper
    {
        private static readonly Regex ParameterPattern = new Regex(@"@[A-Za-z_][A-Za-z0-9_]*", RegexOptions.Compiled);
        private readonly bool _cacheTableSchema;
        private readonly Dictionary<string, HashSet<string>> _tableColumns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public MsSqlHelper(string connectionString)
            : this(connectionString, true)
        {
        }

        /// <param name="connectionString">连接字符串</param>
        /// <param name="cacheTableSchema">是否缓存表的字段列表(HasColumnExists)</param>
        public MsSqlHelper(string connectionString, bool cacheTableSchema)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("数据库连接字符串非法!");
            }
            this.ConnectionString = connectionString;
            this.CommandTimeout = 30;
            _cacheTableSchema = cacheTableSchema;
        }

        public string ConnectionString { get; private set; }

        public int CommandTimeout { get; set; }

        /// <summary>
        /// 找出SQL中的参数名(含@,按出现顺序,不重复)
        /// </summary>
        public static IList<string> FindQueryParmeters(string sql)
        {
            return ParameterPattern.Matches(sql ?? string.Empty).Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        private SqlCommand CreateCommand(SqlConnection conn, string cmdText, CommandType cmdType, DbParameter[] paras)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
            cmd.CommandTimeout = this.CommandTimeout;
            if (paras != null)
            {
                foreach (DbParameter p in paras.Where(p => p != null))
                {
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public int ExecuteNonQuery(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            using (var conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (var cmd = CreateCommand(conn, cmdText, cmdType, paras))
                {
                    int ret = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return ret;
                }
            }
        }

        /// <summary>
        /// 在一个事务中依次执行,任何一条失败则全部回滚并抛出异常
        /// </summary>
        public bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic)
        {
            using (var conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var item in cmdDic)
                        {
                            using (var cmd = CreateCommand(conn, item.Key, CommandType.Text, item.Value))
                            {
                                cmd.Transaction = tran;
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                }
            }
        }

        public DataSet ExecuteQueryAsDataSet(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras)
        {
            using (var conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (var cmd = CreateCommand(conn, cmdText, cmdType, paras))
                using (var adapter = new SqlDataAdapter(cmd))
                {
                    var ds = new DataSet();
                    adapter.Fill(ds);
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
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
            using (var conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (var cmd = CreateCommand(conn, cmdText, cmdType, paras))
                {
                    object ret = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    return ret;
                }
            }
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
                DataTable dt = ExecuteQueryAsDataTable("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table", CommandType.Text,
                    CreateParameter("@table", tableName));
                columns = new HashSet<string>(dt.Rows.Cast<DataRow>().Select(r => r[0].TryStr()), StringComparer.OrdinalIgnoreCase);
                if (_cacheTableSchema)
                {
                    lock (_tableColumns)
                    {
                        _tableColumns[tableName] = columns;
                    }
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

        /// <summary>
        /// 为SQL中出现的每个参数(@列名)从实体取值,实体已登记映射时按列名找属性,否则按同名属性
        /// </summary>
        public DbParameter[] GetParametersFromEntity(object entity, string sql)
        {
            return DatabaseHelperExtension.FromEntity(this, entity, sql);
        }

        public DbParameter CreateParameter(string paraName, object paraValue, ParameterDirection direction = ParameterDirection.Input, PropertyMapping mapping = null)
        {
            var param = new SqlParameter(paraName, paraValue ?? DBNull.Value) { Direction = direction };
            if (mapping != null && mapping.Property != null)
            {
                param.DbType = mapping.Property.PropertyType.ToDbType();
                if (mapping.MaxLength > 0 && param.DbType == DbType.String)
                {
                    param.Size = mapping.MaxLength;
                }
                if (mapping.Scale.HasValue && param.DbType == DbType.Decimal)
                {
                    param.Scale = mapping.Scale.Value;
                }
            }
            return param;
        }

        /// <summary>
        /// 打开连接并开始事务;调用方负责提交/回滚并释放连接
        /// </summary>
        public DbConnection CreateConnection()
        {
            return new SqlConnection(this.ConnectionString);
        }

        public IDbTransaction BeginTransaction()
        {
            var conn = new SqlConnection(this.ConnectionString);
            conn.Open();
            return conn.BeginTransaction();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// IDatabaseHelper的查询扩展:从实体生成参数,将查询结果转换为对象列表
    /// </summary>
    public static class DatabaseHelperExtension
    {
        /// <summary>
        /// 为SQL中出现的每个参数(@列名)从实体取值:实体已登记映射时按列名找属性,否则按同名属性(不区分大小写)
        /// </summary>
        public static DbParameter[] FromEntity(IDatabaseHelper helper, object entity, string sql)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            Type type = entity.GetType();
            EntityMapping mapping;
            EntityMappingCollection.Mappings.TryGetValue(type.FullName, out mapping);
            var result = new List<DbParameter>();
            foreach (string name in MsSqlHelper.FindQueryParmeters(sql))
            {
                string key = name.Substring(1);
                PropertyMapping propMapping = mapping == null ? null
                    : mapping.PropertyMappingCollection.FirstOrDefault(p => string.Equals(p.ColumnName, key, StringComparison.OrdinalIgnoreCase));
                PropertyInfo prop = propMapping != null ? propMapping.Property
                    : type.GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null)
                {
                    throw new InvalidOperationException(string.Format("实体{0}中找不到参数{1}对应的属性!", type.Name, name));
                }
                result.Add(helper.CreateParameter(name, prop.GetValue(entity, null), ParameterDirection.Input, propMapping));
            }
            return result.ToArray();
        }

        /// <summary>
        /// 执行查询,按实体登记的映射(列名→属性)填充对象,如 select * 的行;未登记映射时按列名与属性名(不区分大小写)
        /// </summary>
        public static IList<T> ExecuteQueryAsList<T>(IDatabaseHelper helper, string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras) where T : new()
        {
            return ExecuteQueryAsListWithMapper<T>(helper, cmdText, cmdType, paras);
        }

        /// <summary>
        /// 执行查询,按实体登记的映射(列名→属性)填充对象;未登记映射时按属性名
        /// </summary>
        public static IList<T> ExecuteQueryAsListWithMapper<T>(IDatabaseHelper helper, string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] paras) where T : new()
        {
            DataTable dt = helper.ExecuteQueryAsDataTable(cmdText, cmdType, paras);
            EntityMapping mapping;
            EntityMappingCollection.Mappings.TryGetValue(typeof(T).FullName, out mapping);
            return DataReaderConverter.DataTableToList<T>(dt, mapping);
        }
    
        /// <summary>
        /// 查询实体登记的表中全部行(按映射填充对象)
        /// </summary>
        public static IList<T> GetAll<T>(IDatabaseHelper helper) where T : new()
        {
            EntityMapping mapping;
            if (!EntityMappingCollection.Mappings.TryGetValue(typeof(T).FullName, out mapping))
            {
                throw new InvalidOperationException(string.Format("实体{0}没有登记映射!", typeof(T).FullName));
            }
            return ExecuteQueryAsListWithMapper<T>(helper, mapping.SelectSql);
        }

        /// <summary>
        /// 在一个事务中依次执行全部语句,每条语句的超时为timeout秒
        /// </summary>
        public static bool ExecuteNonQuery(this IDatabaseHelper helper, IDictionary<string, DbParameter[]> cmdDic, int timeout)
        {
            int old = helper.CommandTimeout;
            helper.CommandTimeout = timeout;
            try
            {
                return helper.ExecuteNonQuery(cmdDic);
            }
            finally
            {
                helper.CommandTimeout = old;
            }
        }

        /// <summary>
        /// 打开连接并以指定的隔离级别开始事务;调用方负责提交/回滚并释放连接
        /// </summary>
        public static DbTransaction BeginTransaction(this IDatabaseHelper helper, IsolationLevel isolationLevel)
        {
            IDbTransaction opened = helper.BeginTransaction();
            var conn = (DbConnection)opened.Connection;
            opened.Dispose();
            return conn.BeginTransaction(isolationLevel);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// SQL Server访问(EVMETOR.Core的MsSqlHelper),参数映射取自本程序集登记的EntityMapping
    /// </summary>
    public class MsSqlHelper : EVMETOR.Core.Data.MsSqlHelper, IDatabaseHelper
    {
        public MsSqlHelper(string connectionString, bool cacheTableSchema)
            : base(connectionString, cacheTableSchema)
        {
        }

        /// <summary>
        /// 在一个事务中执行全部语句(同ExecuteNonQuery)
        /// </summary>
        public bool ExecuteNonQueryWithLog(IDictionary<string, DbParameter[]> cmdDic)
        {
            return ExecuteNonQuery(cmdDic);
        }

        public DbParameter CreateParameter(string paraName, object paraValue, ParameterDirection direction = ParameterDirection.Input, PropertyMapping mapping = null)
        {
            DbParameter param = base.CreateParameter(paraName, paraValue, direction);
            if (mapping != null && mapping.Property != null)
            {
                param.DbType = mapping.Property.PropertyType.ToDbType();
                if (mapping.MaxLength > 0 && param.DbType == DbType.String)
                {
                    param.DbType = mapping.Unicode ? DbType.String : DbType.AnsiString;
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
        /// 为SQL中的每个参数(@列名)按登记的映射从实体取值
        /// </summary>
        public new DbParameter[] GetParametersFromEntity(object entity, string sql)
        {
            EntityMapping mapping;
            if (!EntityMappingCollection.Mappings.TryGetValue(entity.GetType().FullName, out mapping))
            {
                return base.GetParametersFromEntity(entity, sql);
            }
            var result = new List<DbParameter>();
            foreach (string name in FindQueryParmeters(sql))
            {
                PropertyMapping prop = mapping.PropertyMappingCollection.FirstOrDefault(p => string.Equals(p.ColumnName, name.Substring(1), StringComparison.OrdinalIgnoreCase));
                if (prop == null)
                {
                    throw new InvalidOperationException(string.Format("实体{0}中找不到参数{1}对应的属性!", entity.GetType().Name, name));
                }
                result.Add(CreateParameter(name, prop.Property.GetValue(entity, null), ParameterDirection.Input, prop));
            }
            return result.ToArray();
        }
    }
}

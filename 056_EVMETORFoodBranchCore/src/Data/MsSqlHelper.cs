using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data.Schema;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// SQL Server访问(EVMETOR.Core的MsSqlHelper),参数映射取自本程序集登记的EntityMapping
    /// </summary>
    public class MsSqlHelper : EVMETOR.Core.Data.MsSqlHelper, IDatabaseHelper
    {
        public MsSqlHelper(string connectionString)
            : base(connectionString)
        {
        }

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

        private IList<Table> _tables;

        /// <summary>
        /// 数据库中各表的结构(第一次读取时载入,LoadSchema重新载入)
        /// </summary>
        public IList<Table> Tables
        {
            get
            {
                if (_tables == null)
                {
                    LoadSchema();
                }
                return _tables;
            }
        }

        /// <summary>
        /// 从数据库的INFORMATION_SCHEMA载入各表的字段:主键、自增、可空、默认值、类型、长度、精度
        /// </summary>
        public void LoadSchema()
        {
            DataTable dt = ExecuteQueryAsDataTable(@"select c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.IS_NULLABLE, c.COLUMN_DEFAULT,
                    c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.NUMERIC_SCALE,
                    columnproperty(object_id(c.TABLE_NAME), c.COLUMN_NAME, 'IsIdentity') as IS_IDENTITY,
                    (select count(*) from INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc join INFORMATION_SCHEMA.KEY_COLUMN_USAGE k on k.CONSTRAINT_NAME = tc.CONSTRAINT_NAME
                      where tc.CONSTRAINT_TYPE = 'PRIMARY KEY' and k.TABLE_NAME = c.TABLE_NAME and k.COLUMN_NAME = c.COLUMN_NAME) as IS_PK
                from INFORMATION_SCHEMA.COLUMNS c order by c.TABLE_NAME, c.ORDINAL_POSITION");
            var tables = new List<Table>();
            foreach (DataRow row in dt.Rows)
            {
                string tableName = row["TABLE_NAME"].ToString();
                Table table = tables.LastOrDefault();
                if (table == null || table.TableName != tableName)
                {
                    table = new Table { TableName = tableName };
                    tables.Add(table);
                }
                string dataType = row["DATA_TYPE"].ToString().ToLower();
                table.Columns.Add(new Column
                {
                    ColumnName = row["COLUMN_NAME"].ToString(),
                    IsNullable = row["IS_NULLABLE"].ToString() == "YES",
                    DefaultValue = row["COLUMN_DEFAULT"] == DBNull.Value ? null : row["COLUMN_DEFAULT"].ToString(),
                    CSharpType = ToCSharpType(dataType),
                    Size = row["CHARACTER_MAXIMUM_LENGTH"] == DBNull.Value ? 0 : Convert.ToInt32(row["CHARACTER_MAXIMUM_LENGTH"]),
                    Precision = row["NUMERIC_PRECISION"] == DBNull.Value ? 0 : Convert.ToInt32(row["NUMERIC_PRECISION"]),
                    Scale = row["NUMERIC_SCALE"] == DBNull.Value ? 0 : Convert.ToInt32(row["NUMERIC_SCALE"]),
                    IsIdentity = row["IS_IDENTITY"] != DBNull.Value && Convert.ToInt32(row["IS_IDENTITY"]) == 1,
                    IsPrimaryKey = Convert.ToInt32(row["IS_PK"]) > 0
                });
            }
            _tables = tables;
        }

        private static string ToCSharpType(string dataType)
        {
            switch (dataType)
            {
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "text":
                case "ntext":
                    return "string";
                case "datetime":
                case "date":
                case "time":
                case "datetime2":
                case "smalldatetime":
                    return "DateTime";
                case "bit":
                    return "bool";
                case "numeric":
                case "money":
                case "smallmoney":
                    return "decimal";
                default:
                    return dataType;
            }
        }

        /// <summary>
        /// 把数据表的行批量写入同名的数据库表(列按名称对应)
        /// </summary>
        public void BulkWriteData(DataTable data, int batchSize, int timeout, SqlBulkCopyOptions options)
        {
            using (var bulkCopy = new SqlBulkCopy(ConnectionString, options))
            {
                bulkCopy.DestinationTableName = data.TableName;
                bulkCopy.BatchSize = batchSize;
                bulkCopy.BulkCopyTimeout = timeout;
                foreach (DataColumn column in data.Columns)
                {
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bulkCopy.WriteToServer(data);
            }
        }
    }
}

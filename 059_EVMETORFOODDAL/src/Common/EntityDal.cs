using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace EVMETOR.FOOD.DAL.Common
{
    /// <summary>
    /// 实体与表的对应：表名就是实体类名（BaseSheetDal.GetMasterName 也这样取），字段就是实体中
    /// 可读写的简单类型属性里表中确有的列（表的列读一次后记下）；读不到表时按表字段的写法
    /// （小写或带下划线）取，界面用的 IsNew、BranchName 这类属性不算。新增、修改、删除语句都由
    /// 这些字段拼出，值全部走参数。
    /// </summary>
    public static class EntitySql
    {
        private static readonly Type[] SimpleTypes =
        {
            typeof(string), typeof(int), typeof(long), typeof(short), typeof(byte), typeof(decimal),
            typeof(double), typeof(float), typeof(DateTime), typeof(bool), typeof(char)
        };

        /// <summary>
        /// 实体中对应表字段的属性
        /// </summary>
        public static PropertyInfo[] Columns(Type entityType)
        {
            HashSet<string> tableColumns = TableColumns(entityType.Name);
            return entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && (tableColumns == null ? p.Name.Contains("_") || p.Name == p.Name.ToLowerInvariant() : tableColumns.Contains(p.Name))
                    && SimpleTypes.Contains(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType))
                .ToArray();
        }

        private static readonly Dictionary<string, HashSet<string>> tableColumnCache = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// 表的列名（不分大小写），表不存在或连不上时为 null
        /// </summary>
        private static HashSet<string> TableColumns(string tableName)
        {
            lock (tableColumnCache)
            {
                HashSet<string> columns;
                // 按库分开缓存：FrmChangeDb 可换到另一个库
                string key = DBHelper.ConnectionString + "|" + tableName;
                if (tableColumnCache.TryGetValue(key, out columns))
                {
                    return columns;
                }
                try
                {
                    DataTable dt = DBHelper.GetData("select * from " + tableName + " where 1 = 0");
                    columns = new HashSet<string>(dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName), StringComparer.OrdinalIgnoreCase);
                    tableColumnCache[key] = columns;
                    return columns;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// INSERT语句，参数名为 @字段名+后缀（后缀用来区分同一批里的多行）
        /// </summary>
        public static string InsertSql(Type entityType, string suffix)
        {
            PropertyInfo[] cols = Columns(entityType);
            return string.Format("insert into {0} ({1}) values ({2})", entityType.Name,
                string.Join(",", cols.Select(c => c.Name)),
                string.Join(",", cols.Select(c => "@" + c.Name + suffix)));
        }

        /// <summary>
        /// UPDATE语句，按关键字段更新其余字段
        /// </summary>
        public static string UpdateSql(Type entityType, string[] keyColumns)
        {
            PropertyInfo[] cols = Columns(entityType);
            return string.Format("update {0} set {1} where {2}", entityType.Name,
                string.Join(",", cols.Where(c => !IsKey(c.Name, keyColumns)).Select(c => c.Name + "=@" + c.Name)),
                WhereKeys(keyColumns));
        }

        public static string WhereKeys(string[] keyColumns)
        {
            return string.Join(" and ", keyColumns.Select(k => k + "=@" + k));
        }

        /// <summary>
        /// 实体各字段的参数，空值传 DBNull（未设置的日期 DateTime.MinValue 也是空值）
        /// </summary>
        public static SqlParameter[] Parameters(IEntity entity, string suffix)
        {
            return Columns(entity.GetType())
                .Select(c => { object v = c.GetValue(entity, null); return new SqlParameter("@" + c.Name + suffix, v == null || DateTime.MinValue.Equals(v) ? DBNull.Value : v); })
                .ToArray();
        }

        /// <summary>
        /// 关键字段的参数
        /// </summary>
        public static SqlParameter[] KeyParameters(IEntity entity, string[] keyColumns)
        {
            Type t = entity.GetType();
            return keyColumns.Select(k =>
            {
                PropertyInfo p = t.GetProperty(k, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = p == null ? null : p.GetValue(entity, null);
                return new SqlParameter("@" + k, value ?? DBNull.Value);
            }).ToArray();
        }

        /// <summary>
        /// 把一行数据填到实体中，表里没有的字段保留默认值
        /// </summary>
        public static T ToEntity<T>(DataRow row) where T : new()
        {
            T entity = new T();
            foreach (PropertyInfo c in Columns(typeof(T)))
            {
                if (!row.Table.Columns.Contains(c.Name) || row[c.Name] == DBNull.Value)
                {
                    continue;
                }
                Type type = Nullable.GetUnderlyingType(c.PropertyType) ?? c.PropertyType;
                c.SetValue(entity, type == typeof(string) ? row[c.Name].ToString() : Convert.ChangeType(row[c.Name], type), null);
            }
            return entity;
        }

        /// <summary>
        /// 在一个事务里先执行 deleteSql（可为空），再逐个新增实体
        /// </summary>
        public static bool ReplaceRows(string deleteSql, SqlParameter[] deleteParms, IEnumerable<IEntity> entities)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            IDbConnection connection = trans.Connection;
            try
            {
                if (!string.IsNullOrEmpty(deleteSql))
                {
                    DBHelper.ExecuteSql(deleteSql, deleteParms, trans);
                }
                foreach (IEntity entity in entities)
                {
                    DBHelper.ExecuteSql(InsertSql(entity.GetType(), string.Empty), Parameters(entity, string.Empty), trans);
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        private static bool IsKey(string name, string[] keyColumns)
        {
            return keyColumns.Any(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// 单表的数据访问：按实体新增、修改、删除、判断存在，按条件查询
    /// </summary>
    public abstract class EntityDal<T> : IBaseDal where T : IEntity, new()
    {
        protected readonly string TableName = typeof(T).Name;
        protected readonly string[] KeyColumns;

        protected EntityDal(params string[] keyColumns)
        {
            KeyColumns = keyColumns;
        }

        public virtual bool Exists(IEntity entity)
        {
            string sql = string.Format("select count(1) from {0} where {1}", TableName, EntitySql.WhereKeys(KeyColumns));
            return Convert.ToInt32(DBHelper.GetSingle(sql, EntitySql.KeyParameters(entity, KeyColumns))) > 0;
        }

        public virtual int Insert(IEntity entity)
        {
            return DBHelper.ExecuteSql(GetInsertSql(), GetModelParamete(entity));
        }

        public virtual int Update(IEntity entity)
        {
            return DBHelper.ExecuteSql(GetUpdateSql(), GetModelParamete(entity));
        }

        public virtual int Delete(IEntity entity)
        {
            string sql = string.Format("delete from {0} where {1}", TableName, EntitySql.WhereKeys(KeyColumns));
            return DBHelper.ExecuteSql(sql, EntitySql.KeyParameters(entity, KeyColumns));
        }

        public virtual DataTable Select()
        {
            return DBHelper.GetData("select * from " + TableName);
        }

        /// <summary>
        /// Rows under the conditions; no conditions (null, as the customer screen's area list passes) gives every row.
        /// </summary>
        public virtual DataTable Select(ListParams listParms)
        {
            if (listParms == null)
            {
                return Select();
            }
            string where = listParms.GetWhereSentence();
            return DBHelper.GetData("select * from " + TableName + where, listParms.SqlParms);
        }

        public virtual IEntity DataRowToIEntity(DataRow row)
        {
            return EntitySql.ToEntity<T>(row);
        }

        public string GetInsertSql()
        {
            return EntitySql.InsertSql(typeof(T), string.Empty);
        }

        public string GetUpdateSql()
        {
            return EntitySql.UpdateSql(typeof(T), KeyColumns);
        }

        public SqlParameter[] GetModelParamete(IEntity entity)
        {
            return EntitySql.Parameters(entity, string.Empty);
        }
    }

    /// <summary>
    /// 单据主表的数据访问：主表按 sheet_no 新增、修改、查询，明细经 BaseSheetDal 按批写入
    /// </summary>
    public abstract class SheetMasterDal<TMaster, TDetail> : BaseSheetDal, IBaseDal
        where TMaster : IEntity, new()
        where TDetail : IEntity, new()
    {
        private static readonly string[] SheetKey = { "sheet_no" };
        protected readonly string MasterTable = typeof(TMaster).Name;
        protected readonly string DetailTable = typeof(TDetail).Name;

        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            string sql = "select * from " + MasterTable + " where 1=1 " + GetSqlWhereConditions(MasterTable, objWhere)
                + " order by " + MasterTable + ".sheet_no desc";
            return DBHelper.GetData(sql, SetSheetWhereParams(objWhere));
        }

        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData("select * from " + DetailTable + " where sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 按单号取主表（BLL 的 GetEntity 用）
        /// </summary>
        public virtual DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from " + MasterTable + " where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        public override string GetInsertSql(int index)
        {
            return EntitySql.InsertSql(typeof(TDetail), index.ToString());
        }

        public override SqlParameter[] GetInsertParamete(IEntity entity, int index)
        {
            return EntitySql.Parameters(entity, index.ToString());
        }

        public virtual bool Exists(IEntity entity)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from " + MasterTable + " where sheet_no = @sheet_no",
                EntitySql.KeyParameters(entity, SheetKey))) > 0;
        }

        public virtual int Insert(IEntity entity)
        {
            return DBHelper.ExecuteSql(GetInsertSql(), GetModelParamete(entity));
        }

        public virtual int Update(IEntity entity)
        {
            return DBHelper.ExecuteSql(GetUpdateSql(), GetModelParamete(entity));
        }

        public virtual int Delete(IEntity entity)
        {
            return DBHelper.ExecuteSql("delete from " + MasterTable + " where sheet_no = @sheet_no",
                EntitySql.KeyParameters(entity, SheetKey));
        }

        public virtual DataTable Select()
        {
            return DBHelper.GetData("select * from " + MasterTable);
        }

        public virtual DataTable Select(ListParams listParms)
        {
            string where = listParms.GetWhereSentence();
            return DBHelper.GetData("select * from " + MasterTable + where, listParms.SqlParms);
        }

        public string GetInsertSql()
        {
            return EntitySql.InsertSql(typeof(TMaster), string.Empty);
        }

        public string GetUpdateSql()
        {
            return EntitySql.UpdateSql(typeof(TMaster), SheetKey);
        }

        public SqlParameter[] GetModelParamete(IEntity entity)
        {
            return EntitySql.Parameters(entity, string.Empty);
        }
    }
}

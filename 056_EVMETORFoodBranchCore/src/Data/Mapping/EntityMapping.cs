/*
 * Holds the table-level mapping of an entity class, namely its table name, type and list of
 * PropertyMapping entries, and precomputes SQL text for it. FinalPass validates the table, lets
 * each property validate itself, and only then builds the INSERT, SELECT, UPDATE and DELETE
 * strings, so those properties stay null until it runs. Parameter names in the generated SQL are
 * the column names prefixed with @, and the key columns form the WHERE clauses of the unique
 * select, the update and the delete.
 */
using EVMETOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Food.Branch.Core.Data.Mapping
{
    /// <summary>
    /// 数据库表的映射结构
    /// </summary>
    [Serializable]
    public class EntityMapping
    {
        public string TableName
        {
            get;
            set;
        }

        public string Alias
        {
            get;
            set;
        }

        public Type EntityType
        {
            get;
            set;
        }

        /// <summary>
        /// Filled by PropertyMapping.AddToEntityMapping; the list order sets the column order in
        /// every generated statement.
        /// </summary>
        public IList<PropertyMapping> PropertyMappingCollection
        {
            get;
            set;
        }

        public EntityMapping()
        {
            PropertyMappingCollection = new List<PropertyMapping>();
        }

        #region 快速SQL

        /// <summary>
        /// 插入
        /// </summary>
        public string InsertSql
        {
            get;
            private set;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public string UpdateSql
        {
            get;
            private set;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public string DeleteSql
        {
            get;
            private set;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public string SelectSql
        {
            get;
            private set;
        }

        /// <summary>
        /// 按唯一材料查询,一般是没有任何聚合列函数,也没有排序
        /// </summary>
        public string SelectUniqueSql
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// 最后的处理
        /// </summary>
        public void FinalPass()
        {
            // All checks run before any SQL is built, because the builders use Aggregate, which
            // throws on empty sequences, and the WHERE clauses need at least one key.
            if (string.IsNullOrWhiteSpace(TableName))
            {
                throw new InvalidOperationException("表名无效!");
            }

            if (PropertyMappingCollection.Count <= 0)
            {
                throw new InvalidOperationException("表结构无效: 不存在任何字段结构!");
            }

            if (PropertyMappingCollection.Any(p => p.IsPrimaryKey) == false)
            {
                throw new InvalidOperationException("表结构无效: 不存在任何主键!");
            }

            foreach (PropertyMapping propertyMapping in PropertyMappingCollection)
            {
                propertyMapping.FinalPass();
            }

            CreateInsertSql();
            CreateSelectSql();
            CreateUpdateSql();
            CreateDeleteSql();
        }

        /// <summary>
        ///创建INSERT语句
        /// </summary>
        private void CreateInsertSql()
        {
            // Identity columns are left out so the database supplies their values: with Id as
            // identity and Name, this gives "INSERT INTO T([Name]) VALUES(@Name)".
            var mappingList = PropertyMappingCollection.Where(p => p.IsIdentity == false).ToList();

            string columns = mappingList.Select(prop => "[" + prop.ColumnName + "]").Aggregate((p1, p2) => { return p1 + ", " + p2; });
            string values = mappingList.Select(prop => "@" + prop.ColumnName).Aggregate((p1, p2) => { return p1 + ", " + p2; });

            InsertSql = string.Format("INSERT INTO {0}({1}) VALUES({2})", TableName, columns, values);
        }

        /// <summary>
        /// 创建select语句
        /// </summary>
        private void CreateSelectSql()
        {
            // String columns are wrapped in RTRIM to drop trailing padding, and every column is
            // aliased back to its property name so rows can be matched to properties.
            var propertyList = PropertyMappingCollection.Select(prop => prop.Property.PropertyType == typeof(string) ? string.Format("RTRIM([{0}]) AS [{1}]", prop.ColumnName, prop.PropertyName) : string.Format("[{0}] AS [{1}]", prop.ColumnName, prop.PropertyName)).Aggregate((p1, p2) => { return p1 + ", " + p2; });
            SelectSql = string.Format("SELECT {0} FROM {1}", propertyList, TableName);

            var whereClause = CreatePrimaryKeyWhereClause();
            SelectUniqueSql = string.Format("{0} WHERE {1}", SelectSql, whereClause);
        }

        /// <summary>
        /// 创建Update语句
        /// </summary>
        private void CreateUpdateSql()
        {
            UpdateSql = GetUpdateSql();
        }

        /// <summary>
        /// 创建Delete语句
        /// </summary>
        private void CreateDeleteSql()
        {
            var whereClause = CreatePrimaryKeyWhereClause();
            DeleteSql = string.Format("DELETE FROM {0} WHERE {1}", TableName, whereClause);
        }

        private string _udpateSql = string.Empty;

        /// <summary>
        /// Builds the UPDATE text used by CreateUpdateSql; Readonly-marked properties are never
        /// written in the SET list unless they are keys.
        /// </summary>
        public string GetUpdateSql()
        {
            if (!string.IsNullOrWhiteSpace(_udpateSql))
            {
                return _udpateSql;
            }

            //排除只读字段
            var filtered = PropertyMappingCollection.Where(p => p.Property.GetCustomAttribute<ReadonlyAttribute>(false, false) == null);
            var setClause = string.Empty;
            var whereClause = CreatePrimaryKeyWhereClause();

            // When no writable non-key column exists, the key columns are SET to their own
            // parameters, since an empty SET is invalid SQL. The Readonly filter is not applied to keys.
            if (filtered.Where(p => p.IsPrimaryKey == false).Count() == 0)
            {
                setClause = PropertyMappingCollection.Where(p => p.IsPrimaryKey).Select(p => "[" + p.ColumnName + "] = @" + p.ColumnName).Aggregate((s1, s2) => s1 + ", " + s2);
            }
            else
            {
                // Only writable non-key columns are SET.
                setClause = filtered.Where(p => p.IsPrimaryKey == false).ToList().Select(p => "[" + p.ColumnName + "] = @" + p.ColumnName).Aggregate((s1, s2) => s1 + ", " + s2);
            }

            var sql = string.Format("UPDATE {0} SET {1} WHERE {2}", TableName, setClause, whereClause);
            return sql;
        }

        /// <summary>
        /// 生成编辑唯一性条件语句
        /// </summary>
        /// <returns></returns>
        public string CreatePrimaryKeyWhereClause()
        {
            var keys = PropertyMappingCollection.Where(p => p.IsPrimaryKey).ToList();
            // Composite keys are joined with AND, for example "[OrderId] = @OrderId AND [LineNo] =
            // @LineNo".
            string where = keys.Select(k => "[" + k.ColumnName + "] = @" + k.ColumnName).Aggregate((k1, k2) => k1 + " AND " + k2);

            return where;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// What the business layer asks of every table's data-access class (BaseSheetDal builds the
    /// master statements of a sheet through GetInsertSql/GetUpdateSql/GetModelParamete).
    /// </summary>
    public interface IBaseDal
    {
        bool Exists(IEntity entity);
        int Insert(IEntity entity);
        int Update(IEntity entity);
        int Delete(IEntity entity);
        DataTable Select(ListParams listParms);
        DataTable Select();
        string GetInsertSql();
        string GetUpdateSql();
        SqlParameter[] GetModelParamete(IEntity entity);
    }

    /// <summary>
    /// Data access of one table whose rows are a model class (the table has the class's name).
    /// Statements name the columns that the table and the class's properties share (the table's
    /// columns are read once from the database), values go as parameters @column, and the key
    /// columns pick the row for Exists, Update and Delete. The table classes derive from it; the
    /// sheet classes, which derive from BaseSheetDal, hold one.
    /// </summary>
    public class TableDal : IBaseDal
    {
        private static readonly Dictionary<string, string[]> _tableColumns = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Type _modelType;

        public TableDal(Type modelType, params string[] keyColumns)
        {
            _modelType = modelType;
            TableName = modelType == null ? null : modelType.Name;
            KeyColumns = keyColumns;
        }

        /// <summary>
        /// A table whose rows take the columns of another table's model (t_bd_appitem_info: items).
        /// </summary>
        public TableDal(string tableName, Type modelType, params string[] keyColumns) : this(modelType, keyColumns)
        {
            TableName = tableName;
        }

        protected string TableName { get; private set; }

        protected string[] KeyColumns { get; private set; }

        /// <summary>
        /// Columns of the table that T has a readable and writable property for, in table order.
        /// </summary>
        public string[] Columns
        {
            get
            {
                string[] cols;
                lock (_tableColumns)
                {
                    // per database: FrmChangeDb can point the program at another one
                    string key = DBHelper.ConnectionString + "|" + TableName;
                    if (!_tableColumns.TryGetValue(key, out cols))
                    {
                        DataTable schema = DBHelper.GetData("select top 0 * from " + TableName);
                        // no model class: all the table's columns (a detail whose model stands in another part)
                        HashSet<string> props = _modelType == null ? null : new HashSet<string>(_modelType.GetProperties()
                            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                            .Select(p => p.Name), StringComparer.OrdinalIgnoreCase);
                        cols = schema.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => props == null || props.Contains(c)).ToArray();
                        _tableColumns[key] = cols;
                    }
                }
                return cols;
            }
        }

        public static object ValueOf(IEntity entity, string column)
        {
            // A subclass may hide a base property of the same name (oper_id, oper_date); the most
            // derived one holds the value.
            PropertyInfo p = entity.GetType().GetProperties()
                .Where(x => x.CanRead && x.GetIndexParameters().Length == 0 && string.Equals(x.Name, column, StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => x.DeclaringType == entity.GetType() ? 0 : 1)
                .FirstOrDefault();
            object v = p == null ? null : p.GetValue(entity, null);
            // A date the model holds as DateTime (not nullable) and nobody set reads MinValue,
            // which the server's datetime cannot take: it is stored as no date.
            if (v is DateTime && (DateTime)v == DateTime.MinValue) v = null;
            return v ?? DBNull.Value;
        }

        protected string KeyWhere()
        {
            return string.Join(" and ", KeyColumns.Select(k => k + " = @" + k));
        }

        protected SqlParameter[] KeyParamete(IEntity entity)
        {
            return KeyColumns.Select(k => new SqlParameter("@" + k, ValueOf(entity, k))).ToArray();
        }

        public virtual bool Exists(IEntity entity)
        {
            return DBHelper.Exists("select count(1) from " + TableName + " where " + KeyWhere(), KeyParamete(entity));
        }

        public virtual string GetInsertSql()
        {
            string[] cols = Columns;
            return "insert into " + TableName + " (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
        }

        public virtual string GetUpdateSql()
        {
            string[] cols = Columns.Where(c => !KeyColumns.Contains(c, StringComparer.OrdinalIgnoreCase)).ToArray();
            return "update " + TableName + " set " + string.Join(",", cols.Select(c => c + " = @" + c)) + " where " + KeyWhere();
        }

        public virtual SqlParameter[] GetModelParamete(IEntity entity)
        {
            return Columns.Union(KeyColumns, StringComparer.OrdinalIgnoreCase)
                .Select(c => new SqlParameter("@" + c, ValueOf(entity, c))).ToArray();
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
            return DBHelper.ExecuteSql("delete from " + TableName + " where " + KeyWhere(), KeyParamete(entity));
        }

        public virtual DataTable Select(ListParams listParms)
        {
            string where = listParms == null ? string.Empty : listParms.GetWhereSentence();
            if (string.IsNullOrEmpty(where))
                return Select();
            return DBHelper.GetData("select * from " + TableName + where, listParms.SqlParms);
        }

        public virtual DataTable Select()
        {
            return DBHelper.GetData("select * from " + TableName);
        }

        /// <summary>
        /// Replaces in one transaction the rows chosen by deleteWhere (with its parameters) by the
        /// given entities.
        /// </summary>
        protected bool ReplaceRows(string deleteWhere, SqlParameter[] deleteParms, IEnumerable<IEntity> rows)
        {
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    DBHelper.ExecuteSql("delete from " + TableName + " where " + deleteWhere, deleteParms, trans);
                    string insert = GetInsertSql();
                    foreach (IEntity row in rows)
                        DBHelper.ExecuteSql(insert, GetModelParamete(row), trans);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
                    trans.Rollback();
                    return false;
                }
            }
        }

        protected static string Text(object v)
        {
            return v == null || v == DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        protected static decimal Number(object v)
        {
            return v == null || v == DBNull.Value ? 0m : Convert.ToDecimal(v);
        }
    }
}

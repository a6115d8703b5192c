/*
 * Defines the helper contract that DataProviderFactory builds: commands take DbParameter arrays
 * and return affected counts, DataSets, DataTables or one object, alongside schema and transaction
 * helpers.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace MobileShop.Common
{
    public interface IDatabaseHelper
    {
        string ConnectionString { get; }

        int CommandTimeout { get; set; }

        int ExecuteNonQuery(string cmdText, CommandType cmdType, params DbParameter[] paras);
        /// <summary>
        /// Takes string keys mapped to parameter arrays and returns a bool instead of an
        /// affected-row count.
        /// </summary>
        bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic);

        DataSet ExecuteQueryAsDataSet(string cmdText, CommandType cmdType, params DbParameter[] paras);

        DataTable ExecuteQueryAsDataTable(string cmdText, CommandType cmdType, params DbParameter[] paras);

        /// <summary>
        /// cmdType defaults to CommandType.Text, so plain SQL can be passed on its own.
        /// </summary>
        object ExecuteQueryAsSingle(string cmdText, CommandType cmdType= CommandType.Text, 
            params DbParameter[] paras);

        bool HasColumnExists(string tableName, string columnName);

        void RemoveCachedTableSchema(string tableName);
        #region 扩展方法
        DbParameter[] GetParametersFromEntity(object entity,string sql);
        IDbTransaction BeginTransaction();
        #endregion
    }
}

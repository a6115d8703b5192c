using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;

namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {
        /// <summary>
        /// Inserts the payment rows on the caller's transaction, with the local insert statement and
        /// values (SqliteDal.GetPayInsertSql/GetPayInsertParamete); returns the rows added.
        /// </summary>
        public int SavePayFlow(List<t_rm_payflow> listPayflow, IDbTransaction iTrans)
        {
            var local = new SqliteDal(null, null);
            string sql = local.GetPayInsertSql();
            int rows = 0;
            foreach (var item in listPayflow)
            {
                var parms = new List<SqlParameter>();
                foreach (var p in local.GetPayInsertParamete(item))
                {
                    parms.Add(new SqlParameter(p.ParameterName, p.Value ?? DBNull.Value));
                }
                rows += DBHelper.ExecuteSql(sql, parms.ToArray(), iTrans);
            }
            return rows;
        }
    }
}

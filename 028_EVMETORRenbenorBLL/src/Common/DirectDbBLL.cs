/*
 * Static pass-through that forwards raw SQL queries, parameterised statements and transaction
 * creation to DirectDbDAL, with no logic of its own.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;

namespace EVMETOR.Renbenor.BLL.Common
{
    public class DirectDbBLL
    {
        /// <summary>
        /// 获取表格
        /// </summary>
        public static DataTable ExecuteDataTable(string sql)
        {
            return DirectDbDAL.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 获取影响行数
        /// </summary>
        public static int ExecuteNonQuery(string SQLString, SqlParameter[] cmdParms, IDbTransaction iTrans)
        {
            return DirectDbDAL.ExecuteNonQuery(SQLString, cmdParms, iTrans);
        }

        /// <summary>
        /// 获取事务
        /// </summary>
        public static SqlTransaction BeginSQLTrans()
        {
            return DirectDbDAL.BeginSQLTrans();
        }
    }
}

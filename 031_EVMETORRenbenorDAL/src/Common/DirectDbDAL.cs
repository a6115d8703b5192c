using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.DAL.Common
{
    /// <summary>
    /// 直接执行SQL语句的数据访问(经由 DBHelper 的当前连接)
    /// </summary>
    public class DirectDbDAL
    {
        public static DataTable ExecuteDataTable(string sql)
        {
            return DBHelper.GetData(sql);
        }

        public static int ExecuteNonQuery(string SQLString, SqlParameter[] cmdParms, IDbTransaction iTrans)
        {
            return DBHelper.ExecuteSql(SQLString, cmdParms, iTrans);
        }

        public static SqlTransaction BeginSQLTrans()
        {
            return DBHelper.BeginSQLTrans();
        }
    }
}

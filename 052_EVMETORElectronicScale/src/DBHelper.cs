using System;
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 服务器数据库（SQL Server，连接串为 GParam.CurrConnStr）
    /// </summary>
    public static class DBHelper
    {
        public static DataTable GetData(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(GParam.CurrConnStr))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(table);
                return table;
            }
        }

        public static object GetSingle(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(GParam.CurrConnStr))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                conn.Open();
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// 开启事务（提交或回滚后关闭连接）
        /// </summary>
        public static IDbTransaction BeginSQLTrans()
        {
            SqlConnection conn = new SqlConnection(GParam.CurrConnStr);
            conn.Open();
            return conn.BeginTransaction();
        }

        public static int ExecuteSqlEx(string sql, System.Collections.Generic.IEnumerable<SqlParameter> parameters, IDbTransaction trans)
        {
            SqlTransaction tran = (SqlTransaction)trans;
            using (SqlCommand cmd = new SqlCommand(sql, tran.Connection, tran))
            {
                if (parameters != null)
                    foreach (SqlParameter p in parameters)
                        cmd.Parameters.Add(p);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 数据库操作（SQL Server）
    /// </summary>
    public static class DbHelper
    {
        public static DbProviderFactory DbFactory = SqlClientFactory.Instance;

        public static object ExecuteScalar(DbProviderFactory factory, string connectionString, string sql)
        {
            using (DbConnection conn = factory.CreateConnection())
            {
                conn.ConnectionString = connectionString;
                conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandTimeout = Global.SqlCmdTimeout;
                    object result = cmd.ExecuteScalar();
                    return result == null || result == DBNull.Value ? string.Empty : result;
                }
            }
        }

        /// <summary>
        /// 开启事务（连接随事务提交或回滚后关闭）
        /// </summary>
        public static SqlTransaction BeginTransaction(string connectionString)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>
        /// 在事务中执行脚本文件，按 GO 分批
        /// </summary>
        public static void ExecuteSqlFile(SqlTransaction tran, string fileName, int timeout)
        {
            string text = File.ReadAllText(fileName, Encoding.Default);
            foreach (string batch in Regex.Split(text, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (string.IsNullOrWhiteSpace(batch))
                    continue;
                using (SqlCommand cmd = new SqlCommand(batch, tran.Connection, tran))
                {
                    cmd.CommandTimeout = timeout;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 备份数据库到 SQL Server 默认备份目录，返回备份文件名；失败返回错误信息
        /// </summary>
        public static string BackupDatabase(string connectionString)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                string fileName = builder.InitialCatalog + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("BACKUP DATABASE [" + builder.InitialCatalog.Replace("]", "]]") + "] TO DISK = @file", conn))
                    {
                        cmd.Parameters.AddWithValue("@file", fileName);
                        cmd.CommandTimeout = Global.SqlCmdTimeout;
                        cmd.ExecuteNonQuery();
                    }
                }
                return fileName;
            }
            catch (Exception ex)
            {
                ProtectorUtil.Log("备份数据库失败：" + ex.ToString());
                return ex.Message;
            }
        }
    }
}

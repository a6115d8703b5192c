using System.Data.SqlClient;

namespace DataTransfer.Utils
{
    /// <summary>
    /// Runs SQL on the SQL Server database of one connection string.
    /// </summary>
    public class MsSqlHelper
    {
        private readonly string _connectionString;

        public MsSqlHelper(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The first column of the first row, or null.
        /// </summary>
        public object GetSingle(string sql, SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                object result = cmd.ExecuteScalar();
                return result == System.DBNull.Value ? null : result;
            }
        }
    }
}

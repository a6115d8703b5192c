/*
 * Builds SQL Server connections for the Dapper entities from the application configuration.
 * GetDbConnection picks a connection string, rewrites a local "." data source to the loopback
 * address, and decrypts the user ID and password with SIEncrypt.DESDecrypt. The result is kept in
 * the static DESDecryptConStr so later calls skip that work, while each call still returns a new
 * unopened SqlConnection.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    public abstract class BaseService
    {
        /// <summary>
        /// Both settings are read once when the type is first used; a missing entry leaves the
        /// field null rather than throwing.
        /// </summary>
        private static ConnectionStringSettings _defaultConnectString = ConfigurationManager.ConnectionStrings["DefaultConnection"];
        private static ConnectionStringSettings _dbConnectString = ConfigurationManager.ConnectionStrings["db_connection"];
        /// <summary>
        /// Shared by every caller across all instances; once non-empty, the configured strings are
        /// no longer consulted.
        /// </summary>
        public static string DESDecryptConStr = "";
        /// <summary>
        /// 获取连接对象
        /// </summary>
        /// <returns></returns>
        public static IDbConnection GetDbConnection()
        {
            string connectString = "";
            //默认数据库连接优先
            if (_defaultConnectString != null)
            {
                connectString = _defaultConnectString.ConnectionString;
            }
            else if (_dbConnectString != null)
            {
                // Only reached when DefaultConnection is absent.
                connectString = _dbConnectString.ConnectionString;
            }
            else
            {
                throw new Exception("未找到有效的数据库连接字符串");
            }
            string newConnectStr = "";
            if (string.IsNullOrEmpty(DESDecryptConStr))
            {
                var builder = new SqlConnectionStringBuilder(connectString);
                if (builder.DataSource == ".")
                {
                    builder.DataSource = "127.0.0.1";
                }
                //tcp速度快些
                if (builder.DataSource.StartsWith(".,"))
                {
                    builder.DataSource = builder.DataSource.Replace(".,", "127.0.0.1,");
                }
                string userID = EVMETOR.Food.Middleware.Utils.SIEncrypt.DESDecrypt(builder.UserID);
                string PWD = EVMETOR.Food.Middleware.Utils.SIEncrypt.DESDecrypt(builder.Password);
                // When decryption yields an empty or whitespace value, the credential from the
                // configuration is kept as written.
                if (!string.IsNullOrWhiteSpace(userID)) builder.UserID = userID;
                if (!string.IsNullOrWhiteSpace(PWD)) builder.Password = PWD;
                newConnectStr = builder.ConnectionString;
                // Storing the result here lets later calls reuse it.
                DESDecryptConStr = newConnectStr;
            }
            IDbConnection conn = new SqlConnection(DESDecryptConStr);
            return conn;
        }
        protected IDbConnection ConnectionFactory()
        {
            // Fills the cached string on first use, then returns a new, unopened connection.
            return GetDbConnection();
        }
        protected readonly IDbConnection db = null;
        protected readonly IDbConnection db_local = null;
        protected BaseService()
        {
        }
    }
}

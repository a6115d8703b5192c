/*
 * Hands out database connections and transactions for SQL Server, a local SQLite file and
 * PostgreSQL through static factory methods that share no state. Each transaction method gets a
 * connection from its sibling factory and begins a transaction on it, so the caller reaches that
 * connection only through the transaction's Connection. Nothing here closes or disposes what it
 * creates.
 */
using System.Data.SqlClient;
using System.Data.SQLite;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 创建数据库连接
    /// </summary>
    public class SysConnection
    {
        public static SqlConnection GetConnectionSQL()
        {
            SqlConnection con = new SqlConnection("");
            // Opened before returning, so callers receive a live connection and must dispose it
            // themselves.
            con.Open();                       
            return con;
        }
        public static SqlTransaction GetTransactionSQL()
        {
            SqlConnection con = GetConnectionSQL();
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return con.BeginTransaction();
        }
        public static string GetSQLiteConnectionSQLStr()
        {
            // Builds the folder holding the SQLite file; with a startup path of C:\POS this yields
            // C:\POS\AppData, and GetSQLiteConnectionSQL appends \cloudCY.db to it.
            return System.Windows.Forms.Application.StartupPath + @"\AppData";
        }
        public static System.Data.Common.DbConnection GetSQLiteConnectionSQL()
        {
            System.Data.Common.DbConnection con = new SQLiteConnection("Data Source=" + GetSQLiteConnectionSQLStr() + @"\cloudCY.db; Emulator=True;Encoding=UTF8");
            con.Open();
            return con;
        }
        public static SQLiteTransaction GetSQLiteTransactionSQL()
        {
            // The cast succeeds because GetSQLiteConnectionSQL always constructs an
            // SQLiteConnection.
            SQLiteConnection con = GetSQLiteConnectionSQL() as SQLiteConnection;
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return con.BeginTransaction();
        }
        public static Npgsql.NpgsqlConnection GetNpgsqlConnectionSql()
        {
            Npgsql.NpgsqlConnection con = new Npgsql.NpgsqlConnection(SysNpgsqlInit.Instance.ConnectionStr);
            con.Open();
            return con;
        }
        /// <summary>
        /// 获取对应IP地址的数据库连接
        /// </summary>
        /// <param name="RemoteIP">远程IP</param>
        /// <returns></returns>
        public static Npgsql.NpgsqlConnection GetNpgsqlConnectionSql(string RemoteIP)
        {
            // RemoteIP fills placeholder {0} of the default connection string and
            // SysNpgsqlInit.Port fills {1}. Unlike the parameterless overload, this connection is
            // returned unopened, so the caller must call Open.
            Npgsql.NpgsqlConnection con = new Npgsql.NpgsqlConnection(string.Format(SysNpgsqlInit.Instance.DefaultConnectionStr, RemoteIP, SysNpgsqlInit.Port));

            return con;
        }
        public static Npgsql.NpgsqlTransaction GetNpgsqlTransactionSQL()
        {
            // Uses the configured ConnectionStr rather than a remote IP, so this transaction
            // always targets the default server.
            Npgsql.NpgsqlConnection con = GetNpgsqlConnectionSql();
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return con.BeginTransaction();
        }
    }
}

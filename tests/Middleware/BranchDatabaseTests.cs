using System;
using System.Diagnostics;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// A fresh branch database on the PostgreSQL of this machine (127.0.0.1), owned by the till's
    /// user issfoodv6. Starts the Debian cluster and creates the user when they are missing.
    /// </summary>
    public sealed class BranchDatabaseFixture : IDisposable
    {
        private const string Admin = "server=127.0.0.1;uid=issfoodv6;pwd=<password>;database=postgres";

        public BranchDatabaseFixture()
        {
            if (!CanConnect())
            {
                Shell("pg_ctlcluster $(pg_lsclusters -h | head -1 | cut -d' ' -f1) main start || true");
                Shell("su postgres -c \"psql -c \\\"create role issfoodv6 login createdb password '<password>'\\\"\" || true");
            }
            DatabaseName = "isscyms3_branch_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var conn = new NpgsqlConnection(Admin))
            {
                conn.Open();
                new NpgsqlCommand("create database " + DatabaseName, conn).ExecuteNonQuery();
            }
            ConnectionString = string.Format("server=127.0.0.1;uid=issfoodv6;pwd=<password>;database={0};Pooling=false", DatabaseName);
        }

        public string DatabaseName { get; private set; }

        public string ConnectionString { get; private set; }

        private static bool CanConnect()
        {
            try
            {
                using (var conn = new NpgsqlConnection(Admin + ";Timeout=3"))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Shell(string command)
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", "-c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
            using (var conn = new NpgsqlConnection(Admin))
            {
                conn.Open();
                new NpgsqlCommand("drop database if exists " + DatabaseName, conn).ExecuteNonQuery();
            }
        }
    }

    public class BranchDatabaseTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public BranchDatabaseTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The PGSwitch tool's database step: create the branch tables, then seed them once.
        [Fact]
        public void InitTaskCreatesTablesAndSeedsOnlyOnce()
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            var task = new DatabaseInitTask();

            task.CreateItemTablesForPG();
            task.CreateDefaultDataForPG();
            task.CreateItemTablesForPG();
            task.CreateDefaultDataForPG();

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2, db.ExecuteScalar<int>("select count(*) from selrofen_bt_cp"));
                Assert.Equal("Q1", db.ExecuteScalar<string>("select vch_areaname from selrofen_bt_table_area where ch_areano = @0", "Q1"));
                Assert.True(db.HasColumnExists("selrofen_u_orderdish", "ch_billno"));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Dapper;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade;
using SqlServerStandIn;
using Xunit;

namespace Enterprise.Tests.SqlServer
{
    /// <summary>Starts the SQL Server stand-in in-process on a free port of 127.0.0.1, with its own data folder.</summary>
    public sealed class SqlServerFixture : IDisposable
    {
        public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        private readonly TdsServer server;

        public SqlServerFixture()
        {
            server = new TdsServer(0, DataDirectory);
            server.Start();
            ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=kz_test;User ID=sa;Password=sa;MultipleActiveResultSets=true;Application Name=tests";
        }

        public string ConnectionString { get; private set; }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            try { Directory.Delete(DataDirectory, true); } catch (IOException) { }
        }
    }

    public class SqlServerStandInTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public SqlServerStandInTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            ClientContext.instance.ConnectionString = fixture.ConnectionString;
        }

        private sealed class Upgrade : SqlUpgradeBase
        {
            private readonly string version;
            private readonly string[] scripts;
            public Upgrade(string version, params string[] scripts) { this.version = version; this.scripts = scripts; }
            public override string Version { get { return version; } }
            public override void LoadScripts(List<string> sqlStrings) { sqlStrings.AddRange(scripts); }
        }

        private static SqlConnection Conn { get { return new Upgrade("0.0.0.0").Conn; } }

        [Fact]
        public void Database_upgrade_stamps_its_version_by_insert_then_update()
        {
            new Upgrade("1.0.0.5", "create table selrofen_wx_parameter (vch_parameter varchar(50) primary key, vch_value varchar(200), vch_explain varchar(200))").Update();
            Assert.Equal(new Version("1.0.0.5"), SqlUpgradeStart.GetLastWebVersion());

            new Upgrade("1.0.0.6").Update();
            Assert.Equal(new Version("1.0.0.6"), SqlUpgradeStart.GetLastWebVersion());
            Assert.Equal(1, Conn.ExecuteScalar<int>("select count(*) from selrofen_wx_parameter where vch_parameter = 'kzdatabase_version'"));

            // a failing script stops the upgrade before its version is stamped
            new Upgrade("1.0.0.7", "insert into no_such_table values (1)").Update();
            Assert.Equal(new Version("1.0.0.6"), SqlUpgradeStart.GetLastWebVersion());
        }

        [Fact]
        public void Parameterised_insert_then_select_with_isnull_and_top()
        {
            Conn.Execute("create table t_bd_item (item_no varchar(20) primary key, item_name nvarchar(50), price decimal(16,4), qty int, oper_date datetime)");
            var inserted = Conn.Execute("insert into dbo.t_bd_item (item_no, item_name, price, qty, oper_date) values (@item_no, @item_name, @price, @qty, getdate())",
                new[]
                {
                    new { item_no = "0001", item_name = "面包", price = 12.5m, qty = (int?)3 },
                    new { item_no = "0002", item_name = "蛋糕", price = 30m, qty = (int?)null },
                });
            Assert.Equal(2, inserted);

            var row = Conn.Query("select top 1 item_no, isnull(qty, 0) as qty, price, [item_name] + '/' + rtrim(item_no) as label from t_bd_item with(nolock) where item_name like @name + '%' or item_no = @no order by price desc",
                new { name = "蛋", no = "0001" }).Single();
            Assert.Equal("0002", (string)row.item_no);
            Assert.Equal(0, (int)row.qty);
            Assert.Equal(30m, (decimal)row.price);
            Assert.Equal("蛋糕/0002", (string)row.label);
        }

        [Fact]
        public void Failing_statement_comes_back_as_SqlException_and_connection_stays_usable()
        {
            using (var conn = Conn)
            {
                conn.Open();
                var ex = Assert.Throws<SqlException>(() => conn.Execute("select missing_column from no_such_table"));
                Assert.Equal(208, ex.Number);
                Assert.Contains("no_such_table", ex.Message);
                Assert.Equal(2, conn.ExecuteScalar<int>("select 1 + 1"));
            }
        }

        [Fact]
        public void Stored_procedure_by_name_returns_rows_output_and_status_and_rolls_back()
        {
            Directory.CreateDirectory(Path.Combine(fixture.DataDirectory, "kz_test"));
            File.WriteAllText(Path.Combine(fixture.DataDirectory, "kz_test", "pr_wct_orderdish_memo_delete.sql"),
                "@billno varchar(15), @out_mess varchar(100) output\nas\n" +
                "delete from t_memo where billno = @billno\n" +
                "if @@rowcount = 0 begin set @out_mess = 'no memo for ' + @billno return 1 end\n" +
                "set @out_mess = 'ok'\nselect count(*) as left_count from t_memo");
            Conn.Execute("create table t_memo (billno varchar(15), memo varchar(50)); insert into t_memo values ('B1', 'x'); insert into t_memo values ('B2', 'y')");

            using (var conn = Conn)
            {
                conn.Open();
                var tx = conn.BeginTransaction();
                var p = new DynamicParameters();
                p.Add("@billno", "B1");
                p.Add("@out_mess", "", DbType.String, ParameterDirection.Output, 100);
                p.Add("@ret", dbType: DbType.Int32, direction: ParameterDirection.ReturnValue);
                Assert.Equal(1, conn.Query<int>("pr_wct_orderdish_memo_delete", p, tx, commandType: CommandType.StoredProcedure).Single());
                Assert.Equal("ok", p.Get<string>("@out_mess"));
                Assert.Equal(0, p.Get<int>("@ret"));
                tx.Rollback();
                Assert.Equal(2, conn.ExecuteScalar<int>("select count(*) from t_memo"));

                p = new DynamicParameters();
                p.Add("@billno", "B9");
                p.Add("@out_mess", "", DbType.String, ParameterDirection.Output, 100);
                p.Add("@ret", dbType: DbType.Int32, direction: ParameterDirection.ReturnValue);
                conn.Execute("pr_wct_orderdish_memo_delete", p, commandType: CommandType.StoredProcedure);
                Assert.Equal("no memo for B9", p.Get<string>("@out_mess"));
                Assert.Equal(1, p.Get<int>("@ret"));
            }
        }
    }
}

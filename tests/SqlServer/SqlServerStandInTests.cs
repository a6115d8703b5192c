using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Dapper;
using EVMETOR.Renbenor.DAL;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade;
using SqlServerStandIn;
using Xunit;

namespace Enterprise.Tests.SqlServer
{
    /// <summary>Starts the SQL Server stand-in in-process on a free port of 127.0.0.1, with its own data folder,
    /// and points the bakery DAL (031 DBHelper) and the KZ client service (093) at it.</summary>
    public sealed class SqlServerFixture : IDisposable
    {
        public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        private readonly TdsServer server;

        public SqlServerFixture()
        {
            server = new TdsServer(0, DataDirectory);
            server.Start();
            Connected = DBHelper.SetSqlConn("127.0.0.1", server.Port.ToString(), "renbenor_test", "sa", "sa", "tests");
            ClientContext.instance.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=kz_test;User ID=sa;Password=sa";
        }

        public bool Connected { get; private set; }

        public string Port { get { return server.Port.ToString(); } }

        public void Dispose()
        {
            DBHelper.CloseSqlConn();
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
        }

        private static void CreateItems(string table)
        {
            DBHelper.ExecuteSql("create table " + table + " (item_no varchar(20) primary key, item_name nvarchar(50), price decimal(16,4), qty int, oper_date datetime)");
            var insert = "insert into dbo." + table + " (item_no, item_name, price, qty, oper_date) values (@item_no, @item_name, @price, @qty, getdate())";
            foreach (var item in new[] { new object[] { "0001", "面包", 12.5m, 3 }, new object[] { "0002", "蛋糕", 30m, DBNull.Value }, new object[] { "0003", "蛋挞", 6m, 4 } })
                Assert.Equal(1, DBHelper.ExecuteSql(insert, new SqlParameter("@item_no", item[0]), new SqlParameter("@item_name", item[1]),
                    new SqlParameter("@price", item[2]), new SqlParameter("@qty", SqlDbType.Int) { Value = item[3] }));
        }

        [Fact]
        public void SetSqlConn_then_parameterised_insert_and_select_with_isnull_and_top()
        {
            Assert.True(fixture.Connected);
            CreateItems("t_bd_item_info");

            var table = DBHelper.GetData("select top 1 item_no, isnull(qty, 0) as qty, price, [item_name] + '/' + rtrim(item_no) as label from t_bd_item_info with(nolock) " +
                "where item_name like @name + '%' order by price desc", new SqlParameter("@name", "蛋"));
            Assert.Equal(1, table.Rows.Count);
            var row = table.Rows[0];
            Assert.Equal("0002", row["item_no"]);
            Assert.Equal(0, row["qty"]);
            Assert.Equal(30m, row["price"]);
            Assert.Equal("蛋糕/0002", row["label"]);
        }

        [Fact]
        public void Paged_list_returns_its_page_the_total_and_the_sums()
        {
            CreateItems("t_bd_item_page");
            var sums = new Dictionary<string, decimal> { { "qty", 0 } };
            int total;
            var page = DBHelper.GetPagingDataTable("select item_no, item_name, isnull(qty, 0) as qty from t_bd_item_page where price > @min",
                new[] { new SqlParameter("@min", 1m) }, "item_no desc", 1, 2, sums, out total);

            Assert.Equal(3, total);
            Assert.Equal(new[] { "0002", "0001" }, new[] { page.Rows[0]["item_no"], page.Rows[1]["item_no"] });
            Assert.Equal(7m, sums["qty"]);
        }

        /// <summary>What the reports' SQL relies on: int outranks varchar in +, right and full outer joins
        /// (the right join after another join, the full join between two grouped subqueries as 长短款报表 has it)
        /// and the old outer join *= (直调查询 大类汇总).</summary>
        [Fact]
        public void Plus_with_a_number_adds_and_right_and_full_joins_answer_as_SQL_Server()
        {
            DBHelper.ExecuteSql("create table t_pay_a (cashier varchar(10), amt int); insert into t_pay_a values ('01', 5); insert into t_pay_a values ('02', 7); " +
                "create table t_pay_b (cashier varchar(10), amt int); insert into t_pay_b values ('02', 3); insert into t_pay_b values ('03', 4); " +
                "create table t_cashier (cashier varchar(10), name varchar(10)); insert into t_cashier values ('01', 'A'); insert into t_cashier values ('02', 'B')");

            var plus = DBHelper.GetData("select '1000' + 1 as n, right(cast(power(10,3) as varchar) + datepart(hour, convert(datetime, '2020-01-01 07:30:00')) + 1, 2) + ':00' as label, 'a' + 'b' as s");
            Assert.Equal(1001L, Convert.ToInt64(plus.Rows[0]["n"]));
            Assert.Equal("08:00", plus.Rows[0]["label"]);
            Assert.Equal("ab", plus.Rows[0]["s"]);

            var right = DBHelper.GetData("select c.cashier, a.amt, b.amt as amt_b from t_cashier c join t_pay_a a on a.cashier = c.cashier right join t_pay_b b on b.cashier = a.cashier order by b.cashier");
            Assert.Equal(new[] { "02|7|3", "||4" }, Rows(right));

            var full = DBHelper.GetData("select cashier = isnull(t1.cashier, t2.cashier), t1.amt, t2.amt as amt_b, t3.name from " +
                "(select cashier, amt = sum(amt) from t_pay_a group by cashier) t1 full outer join (select cashier, sum(amt) as amt from t_pay_b group by cashier) t2 " +
                "on t1.cashier = t2.cashier, t_cashier t3 where t3.cashier = '01' order by 1");
            Assert.Equal(new[] { "01|5||A", "02|7|3|A", "03||4|A" }, Rows(full));

            var old = DBHelper.GetData("select b.cashier, c.name from t_pay_b b, t_cashier c where (b.cashier *= c.cashier) and b.amt > 0 order by b.cashier");
            Assert.Equal(new[] { "02|B", "03|" }, Rows(old));
        }

        /// <summary>As on SQL Server, a numeric/decimal/money value (and its sum) divided by an integer keeps its
        /// decimals (7113's 四周平均: one item sold in four weeks is 0.25), while int by int stays integer division.</summary>
        [Fact]
        public void Decimal_columns_keep_their_decimals_in_arithmetic_and_int_by_int_stays_whole()
        {
            DBHelper.ExecuteSql("create table t_sale_week (item_no varchar(20), sale_qty numeric(16,4), sale_amt money, days int)");
            DBHelper.ExecuteSql("insert into t_sale_week values (@item, @qty, @amt, @days)", new SqlParameter("@item", "2001"),
                new SqlParameter("@qty", 1m), new SqlParameter("@amt", 10m), new SqlParameter("@days", 1));

            var row = DBHelper.GetData("select sum(sale_qty) / 4 as avg_qty, sale_amt / 4 as amt, 2 * sale_amt as twice, days / 4 as whole, sale_qty " +
                "from t_sale_week group by sale_qty, sale_amt, days").Rows[0];
            Assert.Equal(0.25m, row["avg_qty"]);
            Assert.Equal(2.5m, row["amt"]);
            Assert.Equal(20m, row["twice"]);
            Assert.Equal(0, row["whole"]);
            Assert.Equal(1m, row["sale_qty"]);
        }

        private static string[] Rows(DataTable table)
        {
            var rows = new List<string>();
            foreach (DataRow row in table.Rows)
                rows.Add(string.Join("|", row.ItemArray));
            return rows.ToArray();
        }

        [Fact]
        public void Failing_statement_throws_SqlException_and_its_transaction_rolls_back()
        {
            DBHelper.ExecuteSql("create table t_sys_log (log_id varchar(10), memo varchar(50))");
            var tran = DBHelper.BeginSQLTrans();
            Assert.Equal(1, DBHelper.ExecuteSql("insert into t_sys_log values (@id, 'x')", new[] { new SqlParameter("@id", "L1") }, tran));

            var ex = Assert.Throws<SqlException>(() => DBHelper.ExecuteSql("insert into t_no_such_table values (@id)", new[] { new SqlParameter("@id", "L2") }, tran));
            Assert.Equal(208, ex.Number);
            Assert.Contains("t_no_such_table", ex.Message);

            tran.Rollback();
            Assert.Equal(0, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_sys_log")));
        }

        [Fact]
        public void Stored_procedure_by_name_returns_its_status_and_output()
        {
            DBHelper.ExecuteSql("create table t_rm_memo (bill_no varchar(15), memo varchar(50)); insert into t_rm_memo values ('B1', 'x')");
            DBHelper.ExecuteSql("create procedure pr_memo_delete @bill_no varchar(15), @out_mess varchar(100) output as " +
                "delete from t_rm_memo where bill_no = @bill_no " +
                "if @@rowcount = 0 begin set @out_mess = 'no memo for ' + @bill_no return 1 end " +
                "set @out_mess = 'ok' return 0");

            foreach (var expected in new[] { new { bill = "B1", status = 0, message = "ok" }, new { bill = "B1", status = 1, message = "no memo for B1" } })
            {
                var message = new SqlParameter("@out_mess", SqlDbType.VarChar, 100) { Direction = ParameterDirection.Output };
                int rows;
                Assert.Equal(expected.status, DBHelper.RunProcedure("pr_memo_delete", new IDataParameter[] { new SqlParameter("@bill_no", expected.bill), message }, out rows));
                Assert.Equal(expected.message, message.Value);
            }
        }

        private sealed class Upgrade : SqlUpgradeBase
        {
            private readonly string version;
            private readonly string[] scripts;
            public Upgrade(string version, params string[] scripts) { this.version = version; this.scripts = scripts; }
            public override string Version { get { return version; } }
            public override void LoadScripts(List<string> sqlStrings) { sqlStrings.AddRange(scripts); }
        }

        [Fact]
        public void KZ_database_upgrade_stamps_its_version_by_insert_then_update()
        {
            const string createTable = "if not exists(select 1 from sysobjects where id = OBJECT_ID('selrofen_wx_parameter')) " +
                "create table selrofen_wx_parameter (vch_parameter varchar(50) primary key, vch_value varchar(200), vch_explain varchar(200))";
            new Upgrade("1.0.0.5", createTable).Update();
            Assert.Equal(new Version("1.0.0.5"), SqlUpgradeStart.GetLastWebVersion());

            new Upgrade("1.0.0.6", createTable).Update();
            Assert.Equal(new Version("1.0.0.6"), SqlUpgradeStart.GetLastWebVersion());
            Assert.Equal(1, new Upgrade("0").Conn.ExecuteScalar<int>("select count(*) from selrofen_wx_parameter where vch_parameter = 'kzdatabase_version'"));

            // a failing script stops the upgrade before its version is stamped
            new Upgrade("1.0.0.7", "insert into no_such_table values (1)").Update();
            Assert.Equal(new Version("1.0.0.6"), SqlUpgradeStart.GetLastWebVersion());
        }

        [Fact]
        public void KZ_database_upgrade_that_fails_keeps_none_of_its_scripts()
        {
            using (var conn = new Upgrade("0").Conn)
            {
                conn.Execute("if not exists(select 1 from sysobjects where id = OBJECT_ID('selrofen_wx_parameter')) " +
                    "create table selrofen_wx_parameter (vch_parameter varchar(50) primary key, vch_value varchar(200), vch_explain varchar(200))");
                conn.Execute("create table kz_upgrade_items (item_no varchar(20))");
                Version before = SqlUpgradeStart.GetLastWebVersion();

                new Upgrade("9.0.0.1", "insert into kz_upgrade_items (item_no) values ('0001')", "insert into no_such_table values (1)").Update();

                Assert.Equal(0, conn.ExecuteScalar<int>("select count(*) from kz_upgrade_items"));
                Assert.Equal(before, SqlUpgradeStart.GetLastWebVersion());
            }
        }
    }
}

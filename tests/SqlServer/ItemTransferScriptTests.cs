using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using DataTransfer;
using DataTransfer.Business;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.SqlServer
{
    /// <summary>001's incremental item query on head office's database (the SQL Server stand-in).</summary>
    public class ItemTransferScriptTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ItemTransferScriptTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        // An item changed and an item deleted since the last download: each comes back with its
        // latest change and its item number, the deleted one from its change row.
        [Fact]
        public void IncrementalItemQueryNamesTheDeletedItem()
        {
            Assert.True(fixture.Connected);
            string sql = SqlScriptFactory.GetServerSelectSqlScript("t_bd_item_info", TransferType.增量);
            var columns = Regex.Matches(sql, @"\bb\.(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Concat(new[] { "item_subno" }).Distinct();
            DBHelper.ExecuteSql("create table t_bd_item_info (" + string.Join(", ", columns.Select(c => c + " varchar(40)")) + ")");
            DBHelper.ExecuteSql("create table t_bd_item_info_breakpoint (com_no int, item_no varchar(20), change_type char(1), update_date datetime)");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name) values ('0001', '面包')");
            DBHelper.ExecuteSql("insert into t_bd_item_info_breakpoint values (1, '0001', 'I', '2024-01-01'), (2, '0001', 'U', '2024-03-01'), (3, '0002', 'D', '2024-03-01')");

            var rows = DBHelper.GetData(sql, new SqlParameter(SqlScriptFactory.BEGIN_DATE_ARGUMENT_NAME, new DateTime(2024, 2, 1))).Rows.Cast<System.Data.DataRow>()
                .ToDictionary(r => r["item_no"].ToString(), r => r["change_type"].ToString());
            Assert.Equal("U", rows["0001"]);
            Assert.Equal("D", rows["0002"]);
        }

        // Two components of one combination changed since the last download: both come back.
        [Fact]
        public void IncrementalCombinationQueryReturnsEachChangedComponent()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_item_combsplit (comb_item_no varchar(20), item_no varchar(20), item_qty decimal(16,4), memo varchar(40), relation_px varchar(40))");
            DBHelper.ExecuteSql("create table t_bd_item_combsplit_breakpoint (com_no int, comb_item_no varchar(20), item_no varchar(20), change_type char(1), update_date datetime)");
            DBHelper.ExecuteSql("insert into t_bd_item_combsplit (comb_item_no, item_no, item_qty) values ('9001', '0001', 1), ('9001', '0002', 2)");
            DBHelper.ExecuteSql("insert into t_bd_item_combsplit_breakpoint values (1, '9001', '0001', 'I', '2024-03-01'), (2, '9001', '0002', 'I', '2024-03-01')");

            string sql = SqlScriptFactory.GetServerSelectSqlScript("t_bd_item_combsplit", TransferType.增量);
            var items = DBHelper.GetData(sql, new SqlParameter(SqlScriptFactory.BEGIN_DATE_ARGUMENT_NAME, new DateTime(2024, 2, 1))).Rows.Cast<System.Data.DataRow>()
                .Select(r => r["item_no"].ToString()).OrderBy(i => i);
            Assert.Equal(new[] { "0001", "0002" }, items);
        }

        // This store changed an item's price, then another store deleted its own price of the item:
        // this store gets its own change back, not the other store's deletion.
        [Fact]
        public void IncrementalBranchPriceQueryKeepsThisStoresChange()
        {
            Assert.True(fixture.Connected);
            string oldBranch = AppGlobal.BranchNo;
            try
            {
                AppGlobal.BranchNo = "001";
                string sql = SqlScriptFactory.GetServerSelectSqlScript("t_pc_branch_price", TransferType.增量);
                var columns = Regex.Matches(sql, @"\bb\.(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Concat(new[] { "item_no" }).Distinct();
                DBHelper.ExecuteSql("create table t_pc_branch_price (" + string.Join(", ", columns.Select(c => c + " varchar(40)")) + ")");
                DBHelper.ExecuteSql("create table t_pc_branch_price_breakpoint (com_no int, branch_no varchar(20), item_no varchar(20), change_type char(1), update_date datetime)");
                DBHelper.ExecuteSql("insert into t_pc_branch_price (branch_no, item_no, price) values ('001', '0001', '12.5')");
                DBHelper.ExecuteSql("insert into t_pc_branch_price_breakpoint values (1, '001', '0001', 'I', '2024-03-01'), (2, '002', '0001', 'D', '2024-03-01')");

                var rows = DBHelper.GetData(sql, new SqlParameter(SqlScriptFactory.BEGIN_DATE_ARGUMENT_NAME, new DateTime(2024, 2, 1))).Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["item_no"] + "/" + r["change_type"]);
                Assert.Equal(new[] { "0001/I" }, rows);
            }
            finally
            {
                AppGlobal.BranchNo = oldBranch;
            }
        }
    }
}

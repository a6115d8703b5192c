using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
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
    }
}

using System.Reflection;
using Enterprise.Tests.SqlServer;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's list box (057 UCCombList, on the item form FrmItem) lists the store that line B's
    /// login set (057 GVar.BranchNo), from the head-office branch table.
    /// </summary>
    public class BranchComboTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public BranchComboTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ListsLineBsStore()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(6), branch_name nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name) values ('0001', N'一店'), ('0002', N'二店')");
            string old = GVar.BranchNo;
            try
            {
                GVar.BranchNo = "0002";
                using (var combo = new UCCombList { CombFlag = EVMETOR.Renbenor.Model.CombListFlag.StockInfo })
                {
                    typeof(UCCombList).GetMethod("UCCombList_Load", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(combo, new object[] { combo, System.EventArgs.Empty });
                    Assert.Equal(1, combo.HashTableData.Count);
                    Assert.Equal("二店", combo.HashTableData["0002"]);
                }
            }
            finally
            {
                GVar.BranchNo = old;
            }
        }
    }
}

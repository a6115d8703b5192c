using System.Data;
using Enterprise.Tests.SqlServer;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The back office's search box (UCSearchCode/FrmSearchCode) looks codes up through UCSearchCodeHelper.</summary>
    public class SearchCodeTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public SearchCodeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SupplierSearchMatchesCodeNameOrSubCodeAndLeavesCustomersOut()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_supcust_info (supcust_no varchar(10), supcust_flag char(1), sup_name nvarchar(40), sub_no varchar(10))");
            DBHelper.ExecuteSql("insert into t_bd_supcust_info values ('S01', 'S', N'鲜果供应', ''), ('S02', 'S', N'肉类批发', 'X12'), ('C01', 'C', N'鲜果客户', '')");

            DataTable byName = UCSearchCodeHelper.GetData(SearchCodeFlag.Supcust, "鲜果", "001");
            Assert.Single(byName.Rows);
            Assert.Equal("S01", byName.Rows[0]["supcust_no"].ToString().Trim());

            DataTable bySubCode = UCSearchCodeHelper.GetData(SearchCodeFlag.Supcust, "X1", "001");
            Assert.Single(bySubCode.Rows);
            Assert.Equal("S02", bySubCode.Rows[0]["supcust_no"].ToString().Trim());

            Assert.Equal(2, UCSearchCodeHelper.GetData(SearchCodeFlag.Supcust, "S0", "001").Rows.Count);
        }
    }
}

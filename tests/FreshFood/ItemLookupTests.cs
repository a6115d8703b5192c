using System.Data;
using Enterprise.Tests.SqlServer;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The sheets' item look-ups (055 BDItemInfoBll on 059's BDItemInfoDal), on the SQL Server stand-in.</summary>
    public class ItemLookupTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ItemLookupTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CombineSplitSheetLoadsTheRecipeOfTheChosenItemOnly()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_subno varchar(20), item_name nvarchar(40), unit_no nvarchar(8), item_size nvarchar(20), price decimal(16,4), sale_price decimal(16,4), sale_flag char(1), item_stock char(1))");
            DBHelper.ExecuteSql("create table t_bd_item_combsplit (comb_item_no varchar(20), item_no varchar(20), item_qty decimal(16,4), memo nvarchar(40), relation_px varchar(10))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, unit_no, price, sale_price) values ('F01', N'果篮', N'个', 50, 88), ('A01', N'苹果', N'kg', 6, 10), ('B01', N'香蕉', N'kg', 4, 7)");
            DBHelper.ExecuteSql("insert into t_bd_item_combsplit (comb_item_no, item_no, item_qty) values ('F01', 'A01', 1.5), ('F01', 'B01', 2), ('F02', 'A01', 9)");

            DataTable recipe = new BDItemInfoBll().GetCombineSplit("F01");

            Assert.Equal(2, recipe.Rows.Count);
            Assert.Equal("A01", recipe.Rows[0]["item_no"].ToString().Trim());
            Assert.Equal("苹果", recipe.Rows[0]["item_name"].ToString());
            Assert.Equal(1.5m, (decimal)recipe.Rows[0]["qty"]);
            Assert.Equal(2m, (decimal)recipe.Rows[1]["qty"]);
        }

    }
}

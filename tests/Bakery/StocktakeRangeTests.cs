using System;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The stocktake start screen's download list (FrmStmPDInit.GetPDData through
    /// BDItemInfoBll.GetItemInfoByPDBasFuck) keeps the range picked: a class with its sub-classes,
    /// a brand, or the whole store's items in stock.
    /// </summary>
    public class StocktakeRangeTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public StocktakeRangeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Create(string table, string columns)
        {
            try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            DBHelper.ExecuteSql("create table " + table + " (" + columns + ")");
        }

        private static string[] Items(ItemSelectType type, string range)
        {
            var select = new t_bd_item_info_select { SelectType = type, StrSelect = range, StrWhere = "" };
            DataTable dt = new BDItemInfoBll().GetItemInfoByPDBasFuck("PD0001", "001001", select);
            return dt.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()).ToArray();
        }

        [Fact]
        public void TheDownloadKeepsTheClassTheBrandOrTheItemsInStock()
        {
            Assert.True(fixture.Connected);
            Create("t_bd_item_info", "item_no varchar(20) primary key, item_name nvarchar(40), item_clsno varchar(6), item_brand varchar(6), price decimal(16,4), sale_price decimal(16,4)");
            Create("t_bd_item_cls", "item_clsno varchar(6), item_clsname nvarchar(20)");
            Create("t_pc_branch_price", "branch_no varchar(6), item_no varchar(20), price decimal(16,4), sale_price decimal(16,4)");
            Create("t_im_branch_stock", "branch_no varchar(6), item_no varchar(20), stock_qty decimal(16,4), avg_cost decimal(16,4)");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, item_clsno, item_brand) values ('0001', N'吐司', '01', 'B1'), ('0002', N'法棍', '0101', 'B2'), ('0003', N'蛋糕', '02', 'B1')");
            DBHelper.ExecuteSql("insert into t_im_branch_stock (branch_no, item_no, stock_qty, avg_cost) values ('001001', '0001', 5, 1), ('001001', '0002', 0, 1), ('001001', '0003', 2, 1)");

            Assert.Equal(new[] { "0001", "0002" }, Items(ItemSelectType.STP_ITEM_ANY_CLS, "01"));
            Assert.Equal(new[] { "0001", "0003" }, Items(ItemSelectType.STP_ITEM_BRAND, "B1"));
            Assert.Equal(new[] { "0001", "0003" }, Items(ItemSelectType.STP_GREATERTHANZERO, ""));
            Assert.Equal(new[] { "0001", "0002", "0003" }, Items(ItemSelectType.STP_NORMAL, ""));
        }
    }
}

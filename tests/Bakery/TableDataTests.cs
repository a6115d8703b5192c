using System.Data;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The back office's table data through 028's business classes and 031's table DALs, on the
    /// SQL Server stand-in.
    /// </summary>
    public class TableDataTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TableDataTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void BranchIsSavedFoundByCodeChangedAndDeletedByItsKey()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_branch_info (" +
                "branch_no varchar(6) primary key, branch_name nvarchar(40), property nvarchar(40), branch_man nvarchar(40), address nvarchar(40), zip nvarchar(40), branch_email nvarchar(40), branch_tel nvarchar(40), branch_fax nvarchar(40), display_flag nvarchar(40), area decimal(16,4), trade_type nvarchar(40), " +
                "com_grant nvarchar(40), account nvarchar(40), com_init nvarchar(40), indep_bal nvarchar(40), dc_no nvarchar(40), com_oper_up nvarchar(40), com_oper_down nvarchar(40), pi_limited decimal(16,4), dec_rate decimal(16,4), price_ratio decimal(16,4), price_option nvarchar(40), vip_flag nvarchar(40), " +
                "vip_quota decimal(16,4), vip_type nvarchar(40), ralvibex_flag nvarchar(40), query_local_flag nvarchar(40), operator_flag nvarchar(40), branch_clsno nvarchar(40), status nvarchar(40))");
            BDBranchInfoBll bll = new BDBranchInfoBll();
            t_bd_branch_info branch = new t_bd_branch_info { branch_no = "001", branch_name = "一号店", trade_type = "1", property = "0", address = "Main St" };

            Assert.True(bll.Insert(branch));
            Assert.True(bll.Exists(branch));
            DataTable found = bll.GetBranchInfo("001");
            Assert.Equal("一号店", found.Rows[0]["branch_name"]);

            branch.branch_name = "总店";
            Assert.True(bll.Update(branch));
            Assert.Equal("总店", bll.GetEntityByBranchNo("001").branch_name);

            Assert.True(bll.Delete(branch));
            Assert.False(bll.Exists(branch));
        }

        [Fact]
        public void PurchaseItemLookupKeepsTheSuppliersItemsWithTheBranchsMainStock()
        {
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20) primary key, item_subno varchar(20), item_name nvarchar(40), item_clsno varchar(6), item_brand varchar(6), main_supcust varchar(8), price decimal(16,4), sale_price decimal(16,4), status char(1))");
            DBHelper.ExecuteSql("create table t_bd_item_cls (item_clsno varchar(6), item_clsname nvarchar(20))");
            DBHelper.ExecuteSql("create table t_bd_supcust_item (item_no varchar(20), supcust_no varchar(8))");
            DBHelper.ExecuteSql("create table t_pc_branch_price (branch_no varchar(6), item_no varchar(20), price decimal(16,4), sale_price decimal(16,4), sale_flag char(1))");
            DBHelper.ExecuteSql("create table t_im_branch_stock (branch_no varchar(6), item_no varchar(20), stock_qty decimal(16,4), avg_cost decimal(16,4))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, item_clsno, main_supcust, price, sale_price, status) values ('0001', '吐司', '01', 'S01', 3, 6, '1'), ('0002', '蛋糕', '02', 'S02', 20, 40, '1'), ('0003', '蛋挞', '02', 'S02', 2, 5, '1')");
            DBHelper.ExecuteSql("insert into t_bd_supcust_item (item_no, supcust_no) values ('0003', 'S01')");
            DBHelper.ExecuteSql("insert into t_pc_branch_price (branch_no, item_no, price, sale_price) values ('001', '0001', 2.5, 5.5)");
            DBHelper.ExecuteSql("insert into t_im_branch_stock (branch_no, item_no, stock_qty, avg_cost) values ('001001', '0001', 12, 2.4), ('002001', '0001', 99, 2.4)");

            DataTable items = new BDItemInfoBll().GetItemInfoByPur("001", "", "S01", new t_bd_item_info_select());

            Assert.Equal(new[] { "0001", "0003" }, new[] { (string)items.Rows[0]["item_no"], (string)items.Rows[1]["item_no"] });
            Assert.Equal(12m, System.Convert.ToDecimal(items.Rows[0]["stock_qty"]));
            Assert.Equal(2.5m, System.Convert.ToDecimal(items.Rows[0]["branch_price"]));
            Assert.Equal(0m, System.Convert.ToDecimal(items.Rows[1]["stock_qty"]));
            Assert.Equal(2m, System.Convert.ToDecimal(items.Rows[1]["branch_price"]));
        }
    }
}

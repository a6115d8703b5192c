using System.Data;
using EVMETOR.FOOD.Base;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The till's business classes (054) on the server SqlDal, against the SQL Server stand-in.</summary>
    public class TillServerQueryTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillServerQueryTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void WaitingOrderIsCountedReadAndSettledOnce()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_order_bill_weixin (sheet_no varchar(20), branch_no varchar(10), item_no varchar(20), sale_qnty decimal(16,4),
                orderman nvarchar(20), ordertel varchar(20), oper_date datetime, address nvarchar(60), openid varchar(40), shopid varchar(20), ver varchar(10),
                pay_type char(1), deal_type char(1), card_id varchar(20), paystatus char(1), memo nvarchar(60), IsDownload char(1))");
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(10), branch_name nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_branch_info values ('001', N'一店')");
            DBHelper.ExecuteSql(@"insert into t_order_bill_weixin (sheet_no, branch_no, item_no, sale_qnty, orderman, IsDownload) values
                ('WX01', '001', 'A1', 1, N'李四', null), ('WX01', '001', 'A2', 2, N'李四', null), ('WX02', '002', 'A1', 1, N'王五', '2')");
            GConn.SetServerDal(new SqlDal());
            var bll = new WddBll();

            Assert.Equal(1, System.Convert.ToInt32(bll.GetWddNumInfo("001").Rows[0][0]));
            Assert.Equal(1, System.Convert.ToInt32(bll.GetWddNumInfo("").Rows[0][0]));   // WX02 is cancelled
            Assert.Equal("李四", bll.GetWdd("001", "WX01").Rows[0]["orderman"]);
            Assert.Equal(2, bll.GetWddSaleRow("001", "WX01").Rows.Count);                 // callers pass branch, then sheet
            Assert.Equal(2, bll.GetWddDownladState("WX02"));

            Assert.Equal(0, bll.GetWddDownladState("WX01"));
            Assert.Equal(2, bll.UpdateWddInfo("001", "WX01"));
            Assert.Equal(1, bll.GetWddDownladState("WX01"));
            Assert.Equal(0, System.Convert.ToInt32(bll.GetWddNumInfo("001").Rows[0][0]));
        }

        [Fact]
        public void TouchScreenItemPageShowsTheBranchPriceSkipsStoppedItemsAndPages()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_bd_item_info (item_no varchar(20), item_name nvarchar(40), item_rem varchar(20), unit_no varchar(10),
                sale_price decimal(16,4), item_clsno varchar(10), combine_sta char(1), fresh_sque char(1))");
            DBHelper.ExecuteSql("create table t_pc_branch_price (item_no varchar(20), branch_no varchar(10), sale_price decimal(16,4), sale_flag char(1))");
            DBHelper.ExecuteSql("create table t_bd_base_code (type_no varchar(4), code_id varchar(10), code_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_bd_item_element (item_no varchar(20), branch_no varchar(10), comb_item_no varchar(20))");
            DBHelper.ExecuteSql(@"insert into t_bd_item_info values ('I1', N'苹果', '', 'KG', 5, '0101', '', '1'), ('I2', N'香蕉', '', 'KG', 3, '0102', '', '0'),
                ('I3', N'梨', '', 'KG', 4, '0101', '', '1'), ('I4', N'桃', '', 'KG', 9, '0101', '', '1'), ('I5', N'白菜', '', 'KG', 1, '0201', '', '1')");
            DBHelper.ExecuteSql("insert into t_pc_branch_price values ('I1', '001', 2, '0'), ('I4', '001', 9, '1')");
            DBHelper.ExecuteSql("insert into t_bd_base_code values ('UN', 'KG', N'公斤')");
            GConn.SetServerDal(new SqlDal());
            GConn.ChangeToServer();
            try
            {
                var bll = new TouchScreenBll();
                int count = 0;
                // class 01 by price: I1 at the branch price 2, I2 3, I3 4; I4 is stopped at branch 001
                DataTable page = bll.GetItemPage("001", "01", 1, 2, ref count, "价格", false);
                Assert.Equal(3, count);
                Assert.Equal(new[] { "I2", "I3" }, new[] { page.Rows[0]["item_no"].ToString().Trim(), page.Rows[1]["item_no"].ToString().Trim() });
                Assert.Equal("公斤", page.Rows[0]["unit_no"]);
                page = bll.GetItemPage("001", "01", 0, 1, ref count, "价格", false);
                Assert.Equal(2m, System.Convert.ToDecimal(page.Rows[0]["sale_price"]));
            }
            finally
            {
                GConn.ChangeToLocal();
            }
        }
    }
}

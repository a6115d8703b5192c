using EVMETOR.FOOD.Base;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The till's WeChat orders (054 WddBll on the server SqlDal), against the SQL Server stand-in.</summary>
    public class WeChatOrderTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public WeChatOrderTests(SqlServerFixture fixture)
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
    }
}

using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos;
using t_rm_salecust_info_temp = EVMETOR.FOOD.Base.t_rm_salecust_info_temp;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>Orders paid later (DshBll) on the server SqlDal, against the SQL Server stand-in.</summary>
    public class TillOrderTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillOrderTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void OrderIsFoundOnlyWhileUnpaidAndItsCustomerIsKept()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_rm_salespe_info (flow_id int identity, flow_no varchar(20), branch_no varchar(10), pay_way varchar(4), cust_name nvarchar(30),
                cust_man nvarchar(18), cust_addr nvarchar(40), cust_tel varchar(18), cust_other1 nvarchar(60), cust_other2 nvarchar(60), oper_id varchar(6), oper_date datetime,
                sale_amt decimal(16,4), pay_flag char(1), pay_no varchar(18), pay_amt decimal(16,4), pay_oper varchar(6), pay_date datetime, com_flag char(1),
                temp_cust_no varchar(8), payed_amt decimal(16,4))");
            DBHelper.ExecuteSql(@"create table t_rm_salecust_info_temp (temp_cust_no varchar(8), cust_name nvarchar(30), cust_man nvarchar(18), cust_addr nvarchar(40),
                cust_tel varchar(18), cust_other1 nvarchar(60), cust_other2 nvarchar(60), cust_other3 nvarchar(60))");
            GConn.SetServerDal(new SqlDal());
            var bll = new DshBll();
            IDbTransaction tran = DBHelper.BeginSQLTrans();
            bll.UpdateOrderData(new List<t_rm_salespe_info> { new t_rm_salespe_info { flow_no = "0010100001", branch_no = "001", pay_way = "DDH", pay_flag = "0",
                sale_amt = 25m, cust_name = "张三", temp_cust_no = "C0001", oper_date = System.DateTime.Now } }, null, tran);
            bll.UpdateOrderData(new List<t_rm_salespe_info> { new t_rm_salespe_info { flow_no = "0010100002", branch_no = "001", pay_way = "DDH", pay_flag = "1",
                sale_amt = 8m, oper_date = System.DateTime.Now } }, null, tran);
            tran.Commit();

            t_rm_salespe_info order = bll.GetSaleOrderBill("0010100001", "001", "DDH");
            Assert.Equal(25m, order.sale_amt);
            Assert.Equal("张三", order.cust_name);
            Assert.Null(bll.GetSaleOrderBill("0010100002", "001", "DDH"));   // already paid
            Assert.Null(bll.GetSaleOrderBill("0010100001", "002", "DDH"));   // another branch

            bll.SaveSaleCustInfoTemp(new t_rm_salecust_info_temp { temp_cust_no = "C0001", cust_name = "张三", cust_tel = "123" });
            bll.SaveSaleCustInfoTemp(new t_rm_salecust_info_temp { temp_cust_no = "C0001", cust_name = "张三", cust_tel = "456" });
            Assert.Equal("456", bll.GetSaleCustInfoTempById("C0001").cust_tel);
            Assert.Equal(1, System.Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_rm_salecust_info_temp")));
            Assert.Null(bll.GetSaleCustInfoTempById("C0009"));
        }
    }
}

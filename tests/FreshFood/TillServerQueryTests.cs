using System.Collections.Generic;
using System.Data;
using System.Linq;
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

        [Fact]
        public void ReceiptQueuedOnTheServerIsSavedFoundAndStepped()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_rm_saleflow (sale_money decimal(16,4),sell_way char(1),oper_id varchar(10),sale_man varchar(10),oper_date datetime,shift_no varchar(4),
                com_flag char(1),spec_flag char(1),pref_amt decimal(16,4),in_price decimal(16,4),flow_id int,ralvibex_num decimal(16,4),dec_rate decimal(16,4),card_id varchar(20),
                card_no varchar(20),pro_id varchar(20),clss_rate decimal(16,4),Brand_rate decimal(16,4),sale_rate decimal(16,4),sale_duty_rate decimal(16,4),plan_no varchar(20),
                flow_no varchar(20),branch_no varchar(10),item_no varchar(20),source_price decimal(16,4),sale_price decimal(16,4),cost_price decimal(16,4),sale_qnty decimal(16,4),
                serials_no varchar(20),gift_msg varchar(40),item_unitcode varchar(20),unit_no2 varchar(10),unit_qty decimal(16,4))");
            DBHelper.ExecuteSql(@"create table t_rm_payflow (vip_no varchar(20),coin_no varchar(4),coin_rate decimal(16,4),pay_amount decimal(16,4),oper_date datetime,oper_id varchar(10),
                counter_no varchar(10),sale_man varchar(10),cashier_no varchar(10),memo varchar(40),flow_id int,voucher_no varchar(20),shift_no varchar(4),com_flag char(1),
                flow_no varchar(20),sale_amount decimal(16,4),branch_no varchar(10),pay_way varchar(4),sell_way char(1),card_no varchar(20),card_id varchar(20),rdm_no varchar(30),remark varchar(40))");
            GConn.SetServerDal(new SqlDal());
            var bll = new SaleBillBll();
            var queue = new System.Collections.Generic.List<PosSqlClass>();
            foreach (string flowNo in new[] { "0010100001", "0010100002", "0010200001" })
            {
                var sale = new t_rm_saleflow { flow_no = flowNo, branch_no = "001", item_no = "A1", sale_qnty = 1, sale_price = 5, sale_money = 5, flow_id = 1, oper_date = System.DateTime.Now };
                var pay = new t_rm_payflow { flow_no = flowNo, branch_no = "001", pay_way = "RMB", pay_amount = 5, sale_amount = 5, flow_id = 1, oper_date = System.DateTime.Now };
                Assert.True(bll.SavePosBill(true, new System.Collections.Generic.List<t_rm_saleflow> { sale }, new System.Collections.Generic.List<t_rm_payflow> { pay }, queue));
            }
            Assert.False(bll.IsExistSaleBill("0010100001", true));       // queued, not yet run
            IDbTransaction tran = DBHelper.BeginSQLTrans();
            bll.SaveData(queue, tran);
            tran.Commit();

            Assert.True(bll.IsExistSaleBill("0010100001", true));
            Assert.False(bll.IsExistSaleBill("0010100009", true));
            GConn.ChangeToServer();
            try
            {
                Assert.Equal("0010100002", bll.SaleFlowMax("001", "00101"));  // this till's last receipt, not till 00102's
                Assert.Equal("0010100002", bll.GetDownFlowNo("001", "0010100001", "00101"));
                Assert.Equal("0010100001", bll.GetUpFlowNo("001", "0010100002", "00101"));
                Assert.Equal("", bll.GetUpFlowNo("001", "0010100001", "00101"));
            }
            finally
            {
                GConn.ChangeToLocal();
            }
        }

        [Fact]
        public void DeliveryIsSavedFoundByKeyPaidAndItsSenderListed()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_rm_salecust_send (flow_no varchar(20), branch_no varchar(10), cust_name nvarchar(40), cust_man nvarchar(20), cust_addr nvarchar(60),
                cust_tel varchar(20), cust_other1 nvarchar(20), cust_other2 nvarchar(20), cust_other3 nvarchar(20), take_change decimal(16,4), send_oper varchar(10),
                sale_amt decimal(16,4), pay_flag char(1), oper_id varchar(10), oper_date datetime, real_date datetime)");
            DBHelper.ExecuteSql("create table t_sys_operator (oper_id varchar(10), oper_name nvarchar(20), branch_no varchar(10))");
            DBHelper.ExecuteSql("insert into t_sys_operator values ('1001', N'张三', '001'), ('1002', N'李四', '001'), ('2001', N'王五', '002')");
            GConn.SetServerDal(new SqlDal());
            var bll = new WsBll();
            var send = new t_rm_salecust_send { flow_no = "0010100007", branch_no = "001", cust_name = "王记", cust_tel = "13800000000", cust_addr = "解放路1号",
                sale_amt = 58, take_change = 42, pay_flag = "0", oper_id = "1001", oper_date = System.DateTime.Now };
            Assert.True(bll.CusSend_Insert(send));

            Assert.Equal(1, bll.WsGetSelect("001", "0", "解放路").Rows.Count);
            Assert.Equal(1, bll.WsGetSelect("001", "0", "").Rows.Count);
            Assert.Equal("王记", bll.GetList("13800000000").cust_name);
            send.pay_flag = "1";
            send.send_oper = "1002";
            Assert.True(bll.CusSend_Update(send));
            Assert.Equal(0, bll.WsGetSelect("001", "0", "").Rows.Count);
            Assert.Equal("1002", bll.GetCusSendEntity("001", "0010100007").send_oper);
            Assert.Equal(2, bll.WsGetSenders("001", "%").Rows.Count);
            Assert.Equal("李四", bll.WsGetSenders("001", "%李%").Rows[0]["oper_name"]);
        }
    }

    /// <summary>Promotions (PromoteBll) on the server SqlDal; a database of its own (the item table differs from the touch-screen test's).</summary>
    public class TillPromotionServerTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillPromotionServerTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ItemPriceOnTheServerIsTheActivePromotionElseTheBranchPrice()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_rm_plan_master (plan_no varchar(20), plan_name nvarchar(40), begin_date datetime, end_date datetime, week varchar(7), vip_type varchar(6),
                oper_date datetime, confirm_date datetime, stop_date datetime, approve_flag char(1), rule_no varchar(2), range_flag char(1))");
            DBHelper.ExecuteSql("create table t_rm_plan_detail (plan_no varchar(20), row_id int, rule_para varchar(20), rule_val varchar(40))");
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), status char(1), sale_flag char(1))");
            DBHelper.ExecuteSql("create table t_pc_branch_price (item_no varchar(20), branch_no varchar(10), sale_price decimal(16,4))");
            DBHelper.ExecuteSql("insert into t_bd_item_info values ('P1', '1', '0'), ('P2', '1', '0')");
            DBHelper.ExecuteSql("insert into t_pc_branch_price values ('P1', '001', 10), ('P2', '001', 8)");
            // PS plan on every weekday, running now: P1 at 7.5; a plan for P2 that ended yesterday
            DBHelper.ExecuteSql(@"insert into t_rm_plan_master values ('PS01', 'a', dateadd(day, -1, getdate()), dateadd(day, 1, getdate()), '1111111', 'ALL', getdate(), getdate(), null, '1', 'PS', 'I'),
                ('PS02', 'b', dateadd(day, -3, getdate()), dateadd(day, -1, getdate()), '1111111', 'ALL', getdate(), getdate(), null, '1', 'PS', 'I')");
            DBHelper.ExecuteSql("insert into t_rm_plan_detail values ('PS01', 1, 'ITEM1', 'P1'), ('PS01', 1, 'R1', '7.5'), ('PS02', 1, 'ITEM1', 'P2'), ('PS02', 1, 'R1', '6')");
            GConn.SetServerDal(new SqlDal());
            GConn.ChangeToServer();
            try
            {
                var bll = new PromoteBll();
                Assert.Equal(7.5m, bll.GetPrice("001", "P1"));
                Assert.Equal(8m, bll.GetPrice("001", "P2"));
            }
            finally
            {
                GConn.ChangeToLocal();
            }
        }

        [Fact]
        public void AnOrderPlanSplitsTwoAndAHalfUnitsWithoutChangingTheQuantity()
        {
            // DQ at 0.8 from the first unit, split into single units: 2.5 at 10 is 2.5 at 8
            var line = new t_rm_saleflow { item_no = "P1", sale_qnty = 2.5m, source_price = 10, sale_price = 10, sale_money = 25 };
            var cart = new List<t_rm_saleflow> { line };
            var plan = new t_rm_plan_master { plan_no = "DQ01", range_flag = "A", Buy_Qty_Money = 1, Result_Price = 0.8m };
            Assert.True(EVMETOR.FOOD.Promote.PromotionHelper.ExecResultOfPLU(cart, new List<t_rm_plan_master> { plan }, "DQ", line, true, ""));
            Assert.Equal(2.5m, cart.Sum(s => s.sale_qnty));
            Assert.Equal(20m, cart.Sum(s => s.sale_money));
        }

        [Fact]
        public void AGroupPlanWithAnItemThatTakesNoPromotionLeavesTheOtherItemsPrice()
        {
            // group P1 + P2 at 5 each; P2's line takes no promotion (promote_flag N), so the group does not apply
            var p1 = new t_rm_saleflow { item_no = "P1", sale_qnty = 1, source_price = 10, sale_price = 10, sale_money = 10 };
            var p2 = new t_rm_saleflow { item_no = "P2", sale_qnty = 1, source_price = 8, sale_price = 8, sale_money = 8, promote_flag = "N" };
            var group = new t_rm_promotion_gp();
            group.LstPromoteItem.Add(new t_rm_plan_master { plan_no = "PG01", Buy_Item = "P1", Buy_Qty_Money = 1, Result_Price = 5 });
            group.LstPromoteItem.Add(new t_rm_plan_master { plan_no = "PG01", Buy_Item = "P2", Buy_Qty_Money = 1, Result_Price = 5 });
            EVMETOR.FOOD.Promote.PromotionHelper.ExecResultOfPG(new List<t_rm_saleflow> { p1, p2 }, new List<t_rm_promotion_gp> { group });
            Assert.Equal(10m, p1.sale_money);
            Assert.Equal(8m, p2.sale_money);
        }
    }
}

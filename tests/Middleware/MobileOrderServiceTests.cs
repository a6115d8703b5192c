using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Client.Common;
using Newtonsoft.Json.Linq;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;
using NORVANIXHelper = EVMETOR.MobileShop.Common.NORVANIXHelper;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's order, discount and download services for the pads, on the branch PostgreSQL: table
    /// A1 holds bill B1 and, on way 2, the shared bill B2, each with dish D1 on line 1.
    /// </summary>
    public class MobileOrderServiceTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MobileOrderServiceTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            MobileCofingContext.Current.MobileConfig = new MobileDeviceConfig();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_u_tmp_table; delete from selrofen_u_tmp_orderdish; delete from selrofen_bt_table; delete from selrofen_sys_operator; delete from selrofen_sys_oper_purview");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_billno, ch_lockflag, ch_kind) values ('A1', 'N', 1, 'A1', 'B1', 'N', '1')");
                db.Execute("insert into selrofen_u_tmp_table (ch_billno, ch_tableno, ch_state, dt_operdate) values ('B1', 'A1', '1', now() - interval '1 hour')");
                db.Execute("insert into selrofen_u_tmp_table (ch_billno, ch_tableno, ch_wayno, ch_state, dt_operdate) values ('B2', 'A1', '2', '1', now())");
                db.Execute("insert into selrofen_u_tmp_orderdish (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, num_price) values ('B1', 'A1', 1, 'D1', 1, 0, 20), ('B2', 'A1', 1, 'D1', 1, 0, 20)");
                db.Execute("insert into selrofen_sys_operator (vch_operID, vch_operator, int_discount) values ('7001', 'w', 90)");
            }
        }

        private static IOrderServices OrderService()
        {
            // The pads' OrderController takes the service from the factory.
            MobileConfig.Current.SetupProduct = ProductCodes.WCT;
            return ServiceFactory.CreateService<IOrderServices>();
        }

        private int? LineDiscount(string billNo)
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                return db.ExecuteScalar<int?>("select int_discount from selrofen_u_tmp_orderdish where ch_billno = '" + billNo + "' and int_id = 1");
            }
        }

        // A pad places an order (the host's Confirm: a bill for the table, the next line id, then
        // Confirm) and reads it back (GetOrder).
        [Fact]
        public void PlacedPadOrderIsReadBack()
        {
            GlobalConfig.Current.ClientType = "1";
            ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.PosNo = "01";
            ClientConfig.Current.OwnerBranch = new EVMETOR.Middleware.Models.Sys.SysCompanyModel { ChBranchno = "0001" };
            ConfigureModelMapping.Configure();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D2', 'tea', 'T1', 8)");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_lockflag, ch_kind) values ('A2', 'N', 2, 'A2', 'N', '0')");
            }
            var service = OrderService();
            var billNo = (string)service.GetBillNo("A2", "1", "").Data;
            var id = System.Convert.ToInt32(service.GetOrderIntId(billNo, "A2").Data) + 1;
            var dishes = "[{\"billno\":\"" + billNo + "\",\"tableno\":\"A2\",\"id\":" + id + ",\"dishno\":\"D2\",\"num\":2,\"price\":8,\"price_org\":8,\"suitflag\":\"N\",\"special\":\"N\",\"dishflag\":\"N\"}]";

            var placed = service.Confirm("pad-1", dishes, "[]", 2, "0000", "u1", "7001");
            Assert.True(placed.State, placed.Msg);
            var read = service.GetOrder("pad-1", billNo, "A2", "1", "", false);

            Assert.True(read.State, read.Msg);
            var order = JObject.FromObject(read.Data);
            Assert.Equal(billNo, (string)order["billno"]);
            Assert.Equal(16m, (decimal)order["total_cost"]);
            Assert.Equal(2m, (decimal)order["Details"].First(l => (string)l["ch_dishno"] == "D2")["num_num"]);
        }

        // A dish discount on a shared bill is saved on that bill's line only.
        [Fact]
        public void SharedDishDiscountIsSavedOnThatBill()
        {
            var service = OrderService();

            var result = service.ShareFixDishDiscount("pad-1", "1", 80, "1", "A1", "2", "B2", "1", "D1", "", "0000");

            Assert.True(result.State, result.Msg);
            Assert.Equal(80, LineDiscount("B2"));
            Assert.Null(LineDiscount("B1"));
            Assert.Equal("B2", service.ShareGetBillNo("A1", "2", "0", "").Data);
        }

        // A dish of a shared bill is given away on that bill; the same dish of the table's own bill
        // stays sold.
        [Fact]
        public void SharedPresentGivesTheDishOfThatBill()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D1', 'rice', 'T1', 20)");
                db.Execute("update selrofen_u_tmp_orderdish set ch_suitflag = 'N', ch_presentflag = 'N', ch_specialflag = 'N', ch_consult = '0', num_price_add = 0, int_discount = 100");
            }

            var result = OrderService().SharePresentDish("pad-1", "A1", "B2", "2", "1", "D1", "Y", "", "0000");

            Assert.True(result.State, result.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("Y", db.ExecuteScalar<string>("select ch_presentflag from selrofen_u_tmp_orderdish where ch_billno = 'B2'"));
                Assert.Equal("N", db.ExecuteScalar<string>("select ch_presentflag from selrofen_u_tmp_orderdish where ch_billno = 'B1'"));
            }
        }

        // An operator whose gift mode is 5 gives a dish within the limit.
        [Fact]
        public void GiftInModeFiveWithinTheLimitIsGiven()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D1', 'rice', 'T1', 20)");
                db.Execute("update selrofen_u_tmp_orderdish set ch_suitflag = 'N', ch_presentflag = 'N', ch_specialflag = 'N', ch_consult = '0', num_price_add = 0, int_discount = 100");
                db.Execute("update selrofen_sys_operator set num_present = 50, ch_present_mode = '5' where vch_operID = '7001'");
                db.Execute("insert into selrofen_sys_oper_purview (vch_operID, ch_purviewno, ch_detailflag) values ('7001', '0715', 'Y')");
            }

            var result = OrderService().PresentDish("pad-1", "A1", "1", "D1", "Y", "", "7001");

            Assert.True(result.State, result.Msg);
        }

        // A dish returned from a shared bill is handed to the till with that bill and its way.
        [Fact]
        public void SharedReturnDishHandsTheTillThatBill()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_parameter where vch_parameter = 'sys_ReturnDishOperatorReason'");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('sys_ReturnDishOperatorReason', 'False')");
                db.Execute("update selrofen_u_tmp_orderdish set ch_suitflag = 'N', ch_specialflag = 'N'");
            }
            JObject handed = null;
            NORVANIXHelper.ReturnDish = p => { handed = p; return "Y"; };

            var result = OrderService().ShareReturnOrderDish("pad-1", "0000", "A1", "B2", "2", "1", "D1", 1, 1, "");

            Assert.True(result.State, result.Msg);
            Assert.Equal("B2", (string)handed["OrderActionReturnDish"]["billNo"]);
            Assert.Equal("2", (string)handed["OrderActionReturnDish"]["wayNo"]);
        }

        // A discount below the operator's lowest rate is refused; cancelling it is not.
        [Fact]
        public void DishDiscountBelowOperatorLimitIsRefused()
        {
            var service = OrderService();

            Assert.False(service.FixDishDiscount("pad-1", "1", 80, "1", "A1", "1", "D1", "", "7001").State);
            Assert.Null(LineDiscount("B1"));
            Assert.True(service.FixDishDiscount("pad-1", "2", 0, "1", "A1", "1", "D1", "", "7001").State);
            Assert.Equal(100, LineDiscount("B1"));
        }

        // A table is cleared only when all its bills are paid; until then the pad hears code 101.
        [Fact]
        public void ClearTableWaitsUntilEveryBillIsPaid()
        {
            var service = OrderService();

            var waiting = service.CheckoutClearTable("A1");
            Assert.Equal("101", waiting.Code);
            Assert.Equal(false, service.GetPadQrCodePayCheck("A1").Data);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("update selrofen_u_tmp_table set ch_payno = 'P1'");
            }

            Assert.Equal(true, service.GetPadQrCodePayCheck("A1").Data);
            Assert.True(service.CheckoutClearTable("A1").State);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Null(db.ExecuteScalar<string>("select ch_billno from selrofen_bt_table where ch_tableno = 'A1'"));
            }
        }

        // Moving a dish between two bills of one table is allowed for shared bills and hands the
        // till both bills; the plain form refuses the same table.
        [Fact]
        public void SharedChangeDishHandsTheTillBothBills()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into selrofen_sys_oper_purview (vch_operID, ch_purviewno, ch_detailflag) values ('7001', '0927', 'Y')");
            }
            JObject handed = null;
            NORVANIXHelper.ChangeDish = p => { handed = p; return ""; };
            var service = OrderService();

            Assert.False(service.ChangeDish("pad-1", "A1", "A1", "1", "D1", "1", "7001").State);
            var result = service.ShareChangeDish("pad-1", "A1", "2", "B2", "A1", "", "B1", "1", "D1", "1", "7001");

            Assert.True(result.State, result.Msg);
            Assert.Equal("B2", (string)handed["FromBillNo"]);
            Assert.Equal("B1", (string)handed["ToBillNo"]);
        }

        // A whole-bill discount is kept for the bill until it is checked out; one below the
        // operator's lowest rate is refused.
        [Fact]
        public void WholeDiscountIsKeptForTheBill()
        {
            MobileConfig.Current.SetupProduct = ProductCodes.EvmetorDinner;
            var service = ServiceFactory.CreateService<IDisCountsService>();
            MobileCofingContext.Current.DisCacheList.Clear();

            Assert.False(service.Whole("pad-1", "B1", "A1", 80, "", "7001", "").State);
            var result = service.Whole("pad-1", "B1", "A1", 95, "", "7001", "");

            Assert.True(result.State, result.Msg);
            Assert.Equal(95, MobileCofingContext.Current.DisCacheList.Single(d => d.BillNo == "B1").DiscountVaule);
        }

        // A whole-bill discount refused for want of rights leaves the one given before.
        [Fact]
        public void RefusedWholeDiscountKeepsTheOneBefore()
        {
            MobileConfig.Current.SetupProduct = ProductCodes.EvmetorDinner;
            var service = ServiceFactory.CreateService<IDisCountsService>();
            MobileCofingContext.Current.DisCacheList.Clear();

            Assert.True(service.Whole("pad-1", "B1", "A1", 95, "", "7001", "").State);
            Assert.False(service.Whole("pad-1", "B1", "A1", 80, "", "7001", "").State);

            Assert.Equal(95, MobileCofingContext.Current.DisCacheList.Single(d => d.BillNo == "B1").DiscountVaule);
        }

        // The pads download the dish types with their series.
        [Fact]
        public void DishTypesAreDownloadedWithTheirSeries()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish_type; delete from selrofen_bt_dish_series");
                db.Execute("insert into selrofen_bt_dish_series (ch_seriesno, vch_seriesname) values ('S1', 'hot')");
                db.Execute("insert into selrofen_bt_dish_type (ch_typeno, vch_typename, ch_seriesno) values ('T1', 'soup', 'S1')");
            }
            MobileConfig.Current.SetupProduct = ProductCodes.BusinessMobileShop;
            var service = ServiceFactory.CreateService<IDownloadBaseData>();

            var result = service.GetDishTypes(new Request<DefaultRequest>());

            Assert.True(result.State, result.Msg);
            var type = JArray.FromObject(result.Data).Single();
            Assert.Equal("T1", (string)type["TypeNo"]);
            Assert.Equal("hot", (string)type["seriesname"]);
        }

        // A pad orders a dish with the same behaviour twice (the host's Confirm): each behaviour
        // is a memo line of its own and the order is saved.
        [Fact]
        public void PadOrderWithTheSameBehaviourTwiceIsSaved()
        {
            GlobalConfig.Current.ClientType = "1";
            ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.PosNo = "01";
            ClientConfig.Current.OwnerBranch = new EVMETOR.Middleware.Models.Sys.SysCompanyModel { ChBranchno = "0001" };
            ConfigureModelMapping.Configure();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish; delete from selrofen_u_tmp_orderdish_memo");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D2', 'tea', 'T1', 8)");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_lockflag, ch_kind) values ('A2', 'N', 2, 'A2', 'N', '0')");
            }
            OrderService();
            var dish = new JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ScanCodeOrderDetailModel { itemno = "D2", item_name = "tea", ordernum = 1, saleprice = 8, behaviors = "M1^ice^1^1^N|M1^ice^1^1^N" };
            var order = new JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ScanCodeOrderMasterModel { operId = "7001", Details = new System.Collections.Generic.List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ScanCodeOrderDetailModel> { dish } };

            var placed = new JalviNo.Dinner.MobileShop.ClientService.ClientController.OrderController().Confirm(
                new RequestBase<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ScanCodeOrderMasterModel> { Data = order, evmetor_tno = "A2", evmetor_uuid = "pad-1" });

            Assert.True(placed.State, placed.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2, db.ExecuteScalar<int>("select count(*) from selrofen_u_tmp_orderdish_memo where ch_tableno = 'A2' and vch_print_memo = 'ice'"));
            }
        }
    }
}

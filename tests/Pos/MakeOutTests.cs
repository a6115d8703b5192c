using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.DCB.Serivce;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.ItemSummaryOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.ItemSummaryOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's make-out (出品) proxies: the order of the dishes waiting at the pass, the make-out
    /// ticket, the make-out printers of the branch, and the new kitchen-print settings page's
    /// proxy, on this machine's PostgreSQL as the master till creates it.
    /// </summary>
    public class MakeOutTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MakeOutTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static BaseOutData Dish(string name, int minutes, string hurry, bool timedOut)
        {
            return new BaseOutData
            {
                DishName = name,
                Operdate = DateTime.Now.AddMinutes(-minutes).ToString("yyyy-MM-dd HH:mm:ss"),
                Hurry = hurry,
                Warn = timedOut ? DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss") : "",
            };
        }

        /// <summary>
        /// The default order puts added dishes first, then urged dishes past their time, urged,
        /// timed out, and the rest, each group longest-waiting first.
        /// </summary>
        [Fact]
        public void DefaultSortPutsAddedThenUrgedThenTimedOutDishesFirst()
        {
            var dishes = new List<BaseOutData>
            {
                Dish("plain", 30, "N", false),
                Dish("late", 20, "N", true),
                Dish("urged", 10, "C", false),
                Dish("added", 5, "Y", false),
                Dish("urgedLate", 25, "C", true),
                Dish("plainOld", 40, "N", false),
            };
            var sorted = MakeOutSort.SortMakeOutData(new MakeOutSetData(), dishes);
            Assert.Equal(new[] { "added", "urgedLate", "urged", "late", "plainOld", "plain" }, sorted.Select(d => d.DishName));
        }

        [Fact]
        public void DurationSortKeepsTheLongestWaitingFirst()
        {
            var dishes = new List<BaseOutData> { Dish("added", 5, "Y", false), Dish("old", 40, "N", false) };
            var sorted = MakeOutSort.SortMakeOutData(new MakeOutSetData { SortPriority = MakeOutSortPriority.Duration }, dishes);
            Assert.Equal(new[] { "old", "added" }, sorted.Select(d => d.DishName));
        }

        [Fact]
        public void AnEmptyMakeOutTicketIsNotPrinted()
        {
            var result = new MakeOutPrintTemplate(7, 3).PrintData(new List<BaseOutData>(), "餐桌上菜单");
            Assert.Equal("空订单不打印小票", result.ErrMessage);
        }

        /// <summary>
        /// A seat dish already listed under its own item in the kitchen summary is not listed a
        /// second time under its seat, so its quantity counts once.
        /// </summary>
        [Fact]
        public void AListedSeatDishIsSummedOnce()
        {
            var dish = new BaseOutData();
            var seatDish = (DishOutData)dish;
            seatDish.Id = "12-1";
            seatDish.FlowId = 1;
            seatDish.ItemId = 1001;
            seatDish.SubdId = 5;
            seatDish.DishName = "宫保鸡丁";
            var item = new ItemSummaryOutItemData { ItemId = 1001, SubdId = 5 };
            item.DishOutDataList.Add(dish);
            var subd = new ItemSummaryOutSubdData { SubdId = 5 };
            subd.ItemDataList.Add(item);
            var category = new ItemSummaryOutData { CategoryId = 1 };
            category.SubdDataList.Add(subd);
            var summary = new List<ItemSummaryOutData> { category };
            new ItemSummaryOutProxy().AddPositionData(summary, new List<BaseOutData> { dish });
            Assert.Single(summary.SelectMany(c => c.SubdDataList).SelectMany(s => s.ItemDataList).SelectMany(i => i.DishOutDataList));
        }

        public class Till : MarshalByRefObject
        {
            private static void Start()
            {
                SysCreateDb.CreateTables();
                SysCreateDb.UpdateSql();
                SysCreateDb.UpdateColumnSql();
                SysCreateDb.CreateMakeOutTables(); // nothing in the tree starts these two yet (see README)
                SysCreateDb.GenerateDefaultData();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
            }

            private static void Close()
            {
                ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
            }

            /// <summary>Sets the branch's printers up from the model list, twice, then saves one by name twice; answers counts and the saved baud rate.</summary>
            public string[] Printers()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                try
                {
                    var proxy = new MakeOutPrintProxy();
                    var init = proxy.InitData();
                    if (proxy.GetAllPrintList().Data == null)
                        return new[] { init.ErrMessage, proxy.GetAllPrintList().ErrMessage };
                    int afterInit = proxy.GetAllPrintList().Data.Count;
                    proxy.InitData();
                    int afterSecondInit = proxy.GetAllPrintList().Data.Count;
                    var printer = new PrinterSettingData { TenantId = 7, BranchId = 3, dev_name = "pass", dev_std = 3, port_type = "COM", baudrate = 9600, parity = "n", databit = 8, stopbit = 1 };
                    proxy.Save(printer);
                    printer.baudrate = 19200;
                    var saved = proxy.Save(printer);
                    var list = proxy.GetAllPrintList().Data;
                    return new[] { (init.ErrMessage ?? "") + (saved.ErrMessage ?? ""), (afterInit > 0 && afterInit == afterSecondInit).ToString(), (list.Count - afterInit).ToString(), list.Single(p => p.dev_name == "pass").baudrate.ToString() };
                }
                finally
                {
                    Close();
                }
            }

            /// <summary>Opens the new kitchen-print settings as its page does, before and after the one-dish-one-ticket switch is saved.</summary>
            public string[] KitchenSchemes()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                try
                {
                    var proxy = new KitchenPrintNewProxy();
                    var data = proxy.GetAll();
                    string before = string.Join(",", data.KitPrintSchemesDataList.Select(s => s.KitPrintSchemeNo)) + " " + (int)data.KitPrintSchemesDataList[0].KitPrintBillType;
                    Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("IsOneDishOneBill", "1");
                    var again = new KitchenPrintNewProxy().GetAll();
                    return new[] { before, again.KitPrintSchemesDataList.Select(s => (int)s.KitPrintBillType).Distinct().Single().ToString() };
                }
                finally
                {
                    Close();
                }
            }

            /// <summary>Opens table A1 with dish 1001 on two lines, sends both to the kitchen, then serves 1001 as the handheld's 划菜 does; answers the messages and the serve.</summary>
            public string[] ServeADishOrderedOnTwoLines()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                try
                {
                    DataExchangeProxy.SaveData(JArray.Parse(@"[{""Id"":31,""Name"":""A1"",""AreaId"":21,""Seats"":4,""Revision"":1,""Code"":""A1"",""SortNo"":1}]"), "tables");
                    var desk = new DeskProxy().GetTableByDeskCode("A1").Data[0];
                    desk.IsMaster = "1";
                    var order = new SaleOrderData { OrderId = Guid.NewGuid().ToString("N"), OrderNo = "T0001", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Desk, SaleAmount = 56 };
                    order.DeskList.Add(desk);
                    for (int row = 1; row <= 2; row++)
                        order.ItemList.Add(new SaleItemData { OrderNo = "T0001", RowNo = row, ItemCode = "1001", ItemData = new ItemData { ItemCode = "1001", ItemName = "宫保鸡丁" }, SaleQuantity = 1, SalePrice = 28, SaleAmount = 28 });
                    var saved = new SaleOrderProxy().Insert(order);
                    var sent = new DishOutProxy().DishoutSave(order, order.ItemList);
                    var served = DCBService.Instance.DishMakeOut("", "A1", "1001");
                    return new[] { (saved.ErrMessage ?? "") + (sent.ErrMessage ?? ""), served.Data + " " + served.ErrMessage };
                }
                finally
                {
                    Close();
                }
            }
            /// <summary>Opens table A2 with dish 1002 carrying a flavour that has no property code, sends it to the kitchen, then serves 1002 from the handheld; answers the messages and the serve.</summary>
            public string[] ServeADishWithAnUncodedFlavour()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                try
                {
                    DataExchangeProxy.SaveData(JArray.Parse(@"[{""Id"":32,""Name"":""A2"",""AreaId"":21,""Seats"":4,""Revision"":1,""Code"":""A2"",""SortNo"":2}]"), "tables");
                    var desk = new DeskProxy().GetTableByDeskCode("A2").Data[0];
                    desk.IsMaster = "1";
                    var order = new SaleOrderData { OrderId = Guid.NewGuid().ToString("N"), OrderNo = "T0002", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Desk, SaleAmount = 18 };
                    order.DeskList.Add(desk);
                    var line = new SaleItemData { OrderNo = "T0002", RowNo = 1, ItemCode = "1002", ItemData = new ItemData { ItemCode = "1002", ItemName = "酸辣土豆丝" }, SaleQuantity = 1, SalePrice = 18, SaleAmount = 18 };
                    line.AttachPropertyItemList.Add(new AttachPropertyItemData { PropertyItemName = "少辣", Checked = "1" });
                    order.ItemList.Add(line);
                    var saved = new SaleOrderProxy().Insert(order);
                    var sent = new DishOutProxy().DishoutSave(order, order.ItemList);
                    var served = DCBService.Instance.DishMakeOut("", "A2", "1002");
                    return new[] { (saved.ErrMessage ?? "") + (sent.ErrMessage ?? ""), served.Data + " " + served.ErrMessage };
                }
                finally
                {
                    Close();
                }
            }

            /// <summary>Prints the delivery bill of a takeaway order whose one line was fully returned to a
            /// receipt printer on 127.0.0.1; answers the line's quantity afterwards and its printed row.</summary>
            public string[] PrintAnEleBillWithAReturnedLine()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.UpdateSql();
                var keys = new[] { "PrinterOpened", "UsePrinter", "PrinterTcpIP", "PrinterTcpPort", "WinPrintType", "PrinterNoteCount" };
                var query = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme.SystemParmQuery { TenantId = 7, KeyIds = string.Join(",", keys) };
                var before = new SQLiteSystemParmProxy().Select(query).Data;
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                try
                {
                    var values = new[] { "Y", "1", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), "1", "1" };
                    for (int i = 0; i < keys.Length; i++)
                        SQLiteSystemParmProxy.SetValue(keys[i], values[i]);
                    Task<byte[]> received = Task.Run(() =>
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            client.ReceiveTimeout = 2000; // under Mono the driver may leave the connection open
                            try { client.GetStream().CopyTo(ms); } catch (IOException) { }
                            return ms.ToArray();
                        }
                    });
                    var order = new SaleOrderData { OrderNo = "W0001", FlowNo = "8", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Desk, OrderDeliverType = OrderDeliverType.TakeOut, SaleAmount = 18 };
                    order.CustomerInfo.CustomerName = "Li";
                    order.CustomerInfo.ArriveAddress = "Road 1";
                    order.ItemList.Add(new SaleItemData { OrderNo = "W0001", RowNo = 1, ItemCode = "1003", ItemData = new ItemData { ItemCode = "1003", ItemName = "Tea" }, SaleQuantity = 0, ReturnSaleQty = 1, SalePrice = 18 });
                    order.ItemList.Add(new SaleItemData { OrderNo = "W0001", RowNo = 2, ItemCode = "1002", ItemData = new ItemData { ItemCode = "1002", ItemName = "Rice" }, SaleQuantity = 1, SalePrice = 18, SaleAmount = 18 });
                    new PrintTemplate().PrinteEleBill(order);
                    if (!received.Wait(10000))
                        return new[] { "nothing printed" };
                    string text = Encoding.GetEncoding("GB2312").GetString(received.Result);
                    return new[] { order.ItemList[0].SaleQuantity.ToString("0.###"), Regex.Match(text, @"\(已退\)Tea[^0-9]*[0-9.]+").Value.Replace(" ", "") };
                }
                finally
                {
                    listener.Stop();
                    using (var conn = SysConnection.GetSQLiteConnectionSQL())
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "delete from SysParms where TenantId = 7 and KeyId in ('" + string.Join("','", keys) + "')";
                        cmd.ExecuteNonQuery();
                    }
                    foreach (var kept in before)
                        SQLiteSystemParmProxy.SetValue(kept.Key, kept.Value);
                    Close();
                }
            }

            /// <summary>Prints the 结账单 of an order with flow number 8, in two copies, to a receipt printer on
            /// 127.0.0.1; its book-up member (balance 100) pays 30 by stored value and 20 on account. Answers the printed text.</summary>
            public string[] PrintAMemberSaleReceiptTwice()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                Start();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.UpdateSql();
                var keys = new[] { "PrinterOpened", "UsePrinter", "PrinterTcpIP", "PrinterTcpPort", "WinPrintType", "PrinterNoteCount", "PrinterNoteSleep", "xp_prt_op" };
                var query = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme.SystemParmQuery { TenantId = 7, KeyIds = string.Join(",", keys) };
                var before = new SQLiteSystemParmProxy().Select(query).Data;
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                try
                {
                    var values = new[] { "Y", "1", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), "1", "2", "0", "111111111111" };
                    for (int i = 0; i < keys.Length; i++)
                        SQLiteSystemParmProxy.SetValue(keys[i], values[i]);
                    Task<byte[]> received = Task.Run(() =>
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            for (int copy = 0; copy < 2; copy++)
                                using (TcpClient client = listener.AcceptTcpClient())
                                {
                                    client.ReceiveTimeout = 2000; // under Mono the driver may leave the connection open
                                    try { client.GetStream().CopyTo(ms); } catch (IOException) { }
                                }
                            return ms.ToArray();
                        }
                    });
                    var member = new MemberData { MemberId = 5, MemberCode = "8001", MemberName = "Li", RemainAmount = 200, BookUpAmount = 100, MemberTypeData = new MemberTypeData { IsSaving = "1", IsBookOpen = 1 } };
                    var order = new SaleOrderData { OrderNo = "S0001", FlowNo = "8", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Fast, SaleAmount = 50, MemberInfo = member };
                    order.ItemList.Add(new SaleItemData { OrderNo = "S0001", RowNo = 1, ItemCode = "1002", ItemData = new ItemData { ItemCode = "1002", ItemName = "Rice" }, SaleQuantity = 1, SalePrice = 50, SaleAmount = 50 });
                    order.PayList.Add(new PayItemData { MemberId = 5, PayMode = new PayModeData { PayModeCode = "SAV" }, PayAmount = 30 });
                    order.PayList.Add(new PayItemData { MemberId = 5, PayMode = new PayModeData { PayModeCode = "BT" }, PayAmount = 20 });
                    new PrintTemplate().SaleReceipt(order, order.ItemList);
                    if (!received.Wait(15000))
                        return new[] { "nothing printed" };
                    return new[] { Encoding.GetEncoding("GB2312").GetString(received.Result) };
                }
                finally
                {
                    listener.Stop();
                    using (var conn = SysConnection.GetSQLiteConnectionSQL())
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "delete from SysParms where TenantId = 7 and KeyId in ('" + string.Join("','", keys) + "')";
                        cmd.ExecuteNonQuery();
                    }
                    foreach (var kept in before)
                        SQLiteSystemParmProxy.SetValue(kept.Key, kept.Value);
                    Close();
                }
            }
        }

        private string[] RunTill(Func<Till, string[]> _call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return _call(till);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The branch's printers start from the model list once (a second set-up adds none); a
        /// printer saved again under its name is updated, not added twice.
        /// </summary>
        [Fact]
        public void BranchPrintersStartFromTheModelsAndSaveByName()
        {
            Assert.Equal(new[] { "", "True", "1", "19200" }, RunTill(till => till.Printers()));
        }

        /// <summary>
        /// With nothing saved the page shows the ten schemes built from the old printer slots
        /// (one ticket per table); after the switch is saved every scheme prints one dish a ticket.
        /// </summary>
        [Fact]
        public void NewKitchenPrintPageBuildsTheDefaultSchemesFromTheSavedSwitch()
        {
            Assert.Equal(new[] { "1,2,3,4,5,6,7,8,9,99 " + (int)KitPrintBillType.OneTableOneBill, ((int)KitPrintBillType.OneItemOneBill).ToString() }, RunTill(till => till.KitchenSchemes()));
        }

        /// <summary>
        /// A dish ordered on two lines has a make-out record for each; 002's 划菜 (DCBService.DishMakeOut)
        /// serves it from the first record still waiting.
        /// </summary>
        [Fact]
        public void ADishOrderedOnTwoLinesIsServedFromTheHandheld()
        {
            Assert.Equal(new[] { "", "True " }, RunTill(till => till.ServeADishOrderedOnTwoLines()));
        }

        /// <summary>
        /// A dish whose flavour has no property code still goes to the kitchen: its make-out record
        /// is written and the handheld serves it.
        /// </summary>
        [Fact]
        public void ADishWithAnUncodedFlavourIsStillSentToTheKitchen()
        {
            Assert.Equal(new[] { "", "True " }, RunTill(till => till.ServeADishWithAnUncodedFlavour()));
        }

        /// <summary>
        /// A takeaway's delivery bill shows a fully returned line as (已退) with its returned
        /// quantity, and leaves the order's line at the quantity sold (0), as the kitchen tickets and
        /// labels printed next from the same order read it.
        /// </summary>
        [Fact]
        public void TheDeliveryBillPrintsAReturnedLineWithoutSellingItAgain()
        {
            Assert.Equal(new[] { "0", "(已退)Tea1" }, RunTill(till => till.PrintAnEleBillWithAReturnedLine()));
        }

        /// <summary>Every copy of a receipt shows the flow number once in its title.</summary>
        [Fact]
        public void EachReceiptCopyShowsTheFlowNumberOnce()
        {
            string text = RunTill(till => till.PrintAMemberSaleReceiptTwice())[0];
            Assert.Equal(new[] { "#8结账单", "#8结账单" }, Regex.Matches(text, @"(#8)+结账单").Cast<Match>().Select(m => m.Value));
        }

        /// <summary>The receipt's book-up balance takes off only what the member paid on account, not the stored-value payment.</summary>
        [Fact]
        public void BookUpBalanceTakesOffOnlyTheBookUpPayment()
        {
            string text = RunTill(till => till.PrintAMemberSaleReceiptTwice())[0];
            Assert.Equal("挂账余额：80", Regex.Match(text, @"挂账余额：[0-9.]+").Value);
        }
    }
}

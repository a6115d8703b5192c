using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EVMETOR.Client.Common;
using EVMETOR.DCBMiddlerWare;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Enterprise.Tests.Middleware;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    /// <summary>
    /// A handheld (点菜宝) ordering through the base station's middleware (007), as the base-station
    /// program calls it, to the DCB order service of the branch host stand-in, on the branch
    /// PostgreSQL. The operator's password check goes through the dongle and refuses; the
    /// handheld's later records carry their operator themselves.
    /// </summary>
    public class HandheldOrderingTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public HandheldOrderingTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.SaleMode = "Table";
            new DatabaseInitTask().CreateItemTablesForPG();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_u_tmp_table; delete from selrofen_u_tmp_orderdish; delete from selrofen_bt_table; delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_lockflag, int_person) values ('A1', 'N', 0, 'A1', '01', 'N', 4)");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1, vch_dcb_code) values ('D1', 'rice', 'T1', 20, '101'), ('D2', 'tea', 'T1', 8, '102')");
            }
        }

        // One port for the class: the middleware keeps the address of its first Init.
        private static readonly int Port = FreePort();

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static byte[] Text(string value, int size)
        {
            var bytes = new byte[size];
            Encoding.Default.GetBytes(value).CopyTo(bytes, 0);
            return bytes;
        }

        // One exchange of the base station: row 0 the function, row 1 the record; the answer's
        // status byte and message.
        private static string Call(DCBMiddlerWareManager station, string function, byte[] record)
        {
            byte[] name = Encoding.Default.GetBytes(function);
            station.SetData(1, 0, name, name.Length);
            station.SetData(1, 1, record, record.Length);
            int size = 0;
            string error = "";
            Assert.Equal(0, station.SendData(1, ref size, ref error));
            Assert.Equal(2, station.GetRecvCount(1));
            byte[] status = new byte[1];
            station.GetRecvData(1, 0, ref status, 1);
            byte[] message = new byte[200];
            station.GetRecvData(1, 1, ref message, 200);
            return (char)status[0] + Encoding.Default.GetString(message).TrimEnd('\0');
        }

        // The operator's login is refused by the dongle, a short login record is refused; the
        // handheld downloads the menu, opens a table and orders two dishes on it by their handheld codes
        // (an unknown code is refused), which the bill open on the table holds.
        [Fact]
        public void HandheldOpensATableAndOrdersTwoDishes()
        {
            int port = Port;
            using (EVMETOR.Host.Program.Start("http://127.0.0.1:" + port + "/"))
            {
                EVMETOR.Host.Program.StartDCBOrderService();
                var station = new DCBMiddlerWareManager();
                station.Init("127.0.0.1", port.ToString());

                byte[] login = Text("0001", 4).Concat(Text("00000001", 8)).Concat(Text("0001", 4)).Concat(Text("123456", 6)).ToArray();
                Assert.Equal("0未检测到加密锁", Call(station, "Login", login));
                Assert.Equal("0登录失败！", Call(station, "Login", login.Take(12).ToArray()));

                // The menu comes down: the two dishes by their codes, names and prices.
                byte[] name = Encoding.Default.GetBytes("GetDishInfo");
                station.SetData(1, 0, name, name.Length);
                int size = 0;
                string error = "";
                Assert.Equal(0, station.SendData(1, ref size, ref error));
                Assert.Equal(3, station.GetRecvCount(1));
                byte[] dish = new byte[53];
                Assert.Equal(53, station.GetRecvData(1, 2, ref dish, 53));
                Assert.Equal("102", Encoding.Default.GetString(dish, 0, 5).TrimEnd('\0'));
                Assert.Equal("tea", Encoding.Default.GetString(dish, 5, 20).TrimEnd('\0'));
                Assert.Equal(800, BitConverter.ToInt32(dish, 39));

                byte[] opening = Text("A1", 4).Concat(Text("3", 2)).Concat(Text("", 4)).Concat(Text("window", 12)).Concat(Text("0001", 4)).ToArray();
                Assert.Equal("\0开台成功！", Call(station, "OpenTable", opening));

                byte[] head = Text("A1", 4).Concat(Text("0001", 4)).Concat(Text("", 14)).Concat(BitConverter.GetBytes(0)).Concat(new byte[] { 0 })
                    .Concat(new byte[4]).Concat(Text("H1", 4)).Concat(new byte[] { 2 }).Concat(BitConverter.GetBytes(3600)).ToArray();
                Assert.Equal("\u0001菜品[109]不存在！", Call(station, "ConfirmOrder", head.Concat(Dish(1, "109", "rice", 1, 2000)).ToArray()));
                byte[] order = head.Concat(Dish(1, "101", "rice", 1, 2000)).Concat(Dish(2, "102", "tea", 2, 800)).ToArray();
                Assert.Equal("\0落单成功！", Call(station, "ConfirmOrder", order));
            }

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                string billNo = db.ExecuteScalar<string>("select ch_billno from selrofen_bt_table where ch_tableno = 'A1'");
                Assert.Equal(3, db.ExecuteScalar<int>("select int_person from selrofen_u_tmp_table where ch_billno = @0 and ch_state = '1'", billNo));
                Assert.Equal(1m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D1'", billNo));
                Assert.Equal(2m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D2'", billNo));
                Assert.Equal(8m, db.ExecuteScalar<decimal>("select num_price from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D2'", billNo));
            }
        }

        // An operator without the cancel-table right (0707) cannot cancel an opened table; the
        // administrator 0000 can.
        [Fact]
        public void CancellingATableNeedsTheRight()
        {
            using (EVMETOR.Host.Program.Start("http://127.0.0.1:" + Port + "/"))
            {
                EVMETOR.Host.Program.StartDCBOrderService();
                var station = new DCBMiddlerWareManager();
                station.Init("127.0.0.1", Port.ToString());
                byte[] opening = Text("A1", 4).Concat(Text("3", 2)).Concat(Text("", 4)).Concat(Text("window", 12)).Concat(Text("0001", 4)).ToArray();
                Assert.Equal("\0开台成功！", Call(station, "OpenTable", opening));

                Assert.Equal("\u0001撤台失败，没有撤台权限！", Call(station, "CancelOpenedTable", Text("A1", 4).Concat(Text("0002", 4)).ToArray()));
                Assert.Equal("\0撤台成功！", Call(station, "CancelOpenedTable", Text("A1", 4).Concat(Text("0000", 4)).ToArray()));
            }
        }

        // A whole-bill discount leaves a gift line of the same dish undiscounted.
        [Fact]
        public void WholeDiscountLeavesTheGiftLineOfTheSameDish()
        {
            using (EVMETOR.Host.Program.Start("http://127.0.0.1:" + Port + "/"))
            {
                EVMETOR.Host.Program.StartDCBOrderService();
                var station = new DCBMiddlerWareManager();
                station.Init("127.0.0.1", Port.ToString());
                byte[] opening = Text("A1", 4).Concat(Text("3", 2)).Concat(Text("", 4)).Concat(Text("window", 12)).Concat(Text("0001", 4)).ToArray();
                Assert.Equal("\0开台成功！", Call(station, "OpenTable", opening));
                byte[] head = Text("A1", 4).Concat(Text("0001", 4)).Concat(Text("", 14)).Concat(BitConverter.GetBytes(0)).Concat(new byte[] { 0 })
                    .Concat(new byte[4]).Concat(Text("H1", 4)).Concat(new byte[] { 2 }).Concat(BitConverter.GetBytes(2000)).ToArray();
                byte[] gift = Dish(2, "101", "rice", 1, 2000);
                gift[53] = 1;
                Assert.Equal("\0落单成功！", Call(station, "ConfirmOrder", head.Concat(Dish(1, "101", "rice", 1, 2000)).Concat(gift).ToArray()));

                byte[] discount = Text("A1", 4).Concat(new byte[] { 0 }).Concat(Text("80", 2)).Concat(Text("", 3)).Concat(Text("0000", 4)).ToArray();
                Assert.Equal("\0折扣成功！", Call(station, "Discount", discount));
            }

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                string billNo = db.ExecuteScalar<string>("select ch_billno from selrofen_bt_table where ch_tableno = 'A1'");
                Assert.Equal(80, db.ExecuteScalar<int>("select int_discount from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_presentflag = 'N'", billNo));
                Assert.Equal(100, db.ExecuteScalar<int>("select int_discount from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_presentflag = 'Y'", billNo));
            }
        }

        // A dish line of the order record (57 bytes): line, dish, name, unit, spec, quantities
        // (float), price in cents, flags.
        private static byte[] Dish(byte line, string dishNo, string name, float num, int cents)
        {
            return new[] { line }.Concat(Text(dishNo, 5)).Concat(Text(name, 20)).Concat(Text("", 4)).Concat(Text("", 10))
                .Concat(BitConverter.GetBytes(num)).Concat(BitConverter.GetBytes(0f)).Concat(BitConverter.GetBytes(cents)).Concat(new byte[5]).ToArray();
        }
    }
}

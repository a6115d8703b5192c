using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    public class CashierAccountTests
    {
        [Fact]
        public void CashierReconciliationCountsTheTillsPaymentsOnceAndPrintsThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bakery-account-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                create.CreateSale();
                create.UpdateSale();
                var item = new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr(ItemDbProty.connstr) };
                item.ExecuteSql("insert into t_bd_payment_info(pay_way,pay_flag,pay_name) values('RMB','0','人民币')");

                // the till records each payment of a finished sale (OperBll / PayOperForUpdateDataBll)
                var bll = new AccountBll();
                DateTime paid = DateTime.Now.AddMinutes(-10);
                bll.SaveCashierPayFlow(new List<t_rm_payflow>
                {
                    new t_rm_payflow { flow_id = 1, flow_no = "0100001", branch_no = "001", pay_way = "RMB", sell_way = "A", coin_no = "RMB", coin_rate = 1, pay_amount = 30m, sale_amount = 30m, oper_date = paid, oper_id = "1001" },
                    new t_rm_payflow { flow_id = 1, flow_no = "0100002", branch_no = "001", pay_way = "RMB", sell_way = "A", coin_no = "RMB", coin_rate = 1, pay_amount = 12.5m, sale_amount = 12.5m, oper_date = paid, oper_id = "1001" }
                });
                DateTime from = DateTime.Now.AddHours(-1), to = DateTime.Now.AddMinutes(1);

                Assert.Equal(42.5m, bll.GetPayWayAmountForRMB("001", "1001", "'RMB'", from, to));
                List<string> lines = bll.AccountReportFromServer("001", "Store", "01", "1001", "Ann", from, to, 32, "0.00");
                Assert.Contains(lines, l => l.StartsWith("人民币") && l.Contains("2笔") && l.EndsWith("42.50"));
                Assert.DoesNotContain(bll.AccountNoAmtReportFromServer("001", "Store", "01", "1001", "Ann", from, to, 32, "0.00"),
                    l => l.Contains("42.50"));

                // reconciling keeps one account row for the upload and counts these payments no more
                Assert.True(bll.DoAccountReport("001", "1001", "01", from, to, 42.5m));
                Assert.Equal(0m, bll.GetPayWayAmountForRMB("001", "1001", "'RMB'", from, to));
                DataTable account = bll.GetAccount(false);
                Assert.Single(account.Rows);
                Assert.Equal(42.5m, Convert.ToDecimal(account.Rows[0]["sale_amt"]));
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void TillPrinterSettingIsKeptLocallyAndReadBackOffline()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bakery-printer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                var bll = new PrinterBll();
                Assert.Null(bll.GetPosPrinter("EPSON"));
                Assert.True(bll.AddPosPrinter(new t_sys_pos_printer { dev_name = "EPSON", port_type = "COM", baudrate = 9600, parity = 'n', databit = 8, stopbit = 1, printer_cut = "29,86,0" }));
                t_sys_pos_printer p = bll.GetPosPrinter("EPSON");
                Assert.Equal(9600m, p.baudrate.Value);
                Assert.Equal("29,86,0", p.printer_cut);
                Assert.True(bll.DelPosPrinter(p));
                Assert.Null(bll.GetPosPrinter("EPSON"));
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.DalHelper;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    public class TillAccountTests
    {
        [Fact]
        public void CashierReconciliationPrintsTheTillsPaymentsAndCoversThemOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "food-account-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                create.CreateSale();
                create.UpdateSale();
                var item = new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr() };
                item.ExecuteSql("insert into t_bd_payment_info(pay_way,pay_flag,pay_name) values('RMB','0','人民币')");

                // each payment of a finished sale is kept for the cashier (PayOperForUpdateDataBll)
                var bll = new AccountBll();
                DateTime first = DateTime.Now.AddMinutes(-20), last = DateTime.Now.AddMinutes(-5);
                bll.SaveCashierPayFlow(new List<t_rm_payflow>
                {
                    new t_rm_payflow { flow_no = "0100001", branch_no = "001", pay_way = "RMB", sell_way = "A", coin_no = "RMB", coin_rate = 1, pay_amount = 30m, sale_amount = 30m, oper_date = first, oper_id = "1001" },
                    new t_rm_payflow { flow_no = "0100002", branch_no = "001", pay_way = "RMB", sell_way = "A", coin_no = "RMB", coin_rate = 1, pay_amount = 12.5m, sale_amount = 12.5m, oper_date = last, oper_id = "1001" }
                });
                DateTime from = DateTime.Now.AddHours(-1), to = DateTime.Now.AddMinutes(1);

                // FrmAccount.QueryAccount: the statement, and the period the reconciliation covers
                DateTime firstSell, lastSell;
                List<string> lines = bll.AccountReportFromServer("001", "Store", "01", "1001", "Ann", from, to, 32, "0.00", out firstSell, out lastSell, true);
                Assert.Contains(lines, l => l.StartsWith("人民币") && l.Contains("2笔") && l.EndsWith("42.50"));
                Assert.Equal(first.ToString("yyyy-MM-dd HH:mm:ss"), firstSell.ToString("yyyy-MM-dd HH:mm:ss"));
                Assert.Equal(last.ToString("yyyy-MM-dd HH:mm:ss"), lastSell.ToString("yyyy-MM-dd HH:mm:ss"));
                Assert.DoesNotContain(bll.AccountReportFromServer("001", "Store", "01", "1001", "Ann", from, to, 32, "0.00", out firstSell, out lastSell, false),
                    l => l.Contains("42.50"));

                // FrmAccount's 对账: the till's payments count once
                Assert.True(bll.DoAccountReport("001", "1001", "01", first, last, 42.5m));
                Assert.DoesNotContain(bll.AccountReportFromServer("001", "Store", "01", "1001", "Ann", from, to, 32, "0.00", out firstSell, out lastSell, true),
                    l => l.StartsWith("人民币"));
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}

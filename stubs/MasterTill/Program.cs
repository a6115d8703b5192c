// Stand-in for the restaurant POS's (018) master till (主收银), which can't run here: its start
// (FrmBackground) runs a bundled PostgreSQL as a Windows service. This host does the rest of that
// start on the database of its settings (PgServerIP, PgDatabase... as in 018's App.config): the
// tables through 036's SysCreateDb, the clearing of order and table locks, the online login of
// the master's cashier (TenantCode, Account, Password of its settings, at the cloud of WebApiHost)
// and, for a new store (044's NeedReDownData), 数据下传's full list through 018's FrmDown (one
// line a table, √ or ×), then the master's local service (100's WebServerHelper) on the port
// LocalServerPort of the database (9500), which the secondary tills (副收银) poll; it serves until
// the process ends. Without the cloud the download is left out, as the master till's is.
//   MONO_IOMAP=all xvfb-run -a mono MasterTill.exe   (its online login reads the screen, as the master till does)
using System;
using System.Configuration;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace MasterTill
{
    public static class Program
    {
        private static void Main()
        {
            int port = Start();
            if (port == 0)
            {
                Console.WriteLine("链接数据库失败~ " + SysNpgsqlInit.Instance.ServerIP);
                return;
            }
            Console.WriteLine("master till on database " + SysNpgsqlInit.Instance.ServerIP + ", local service http://127.0.0.1:" + port + "/cy");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// The master till's start once its database server runs: the local store, the tables, the
        /// locks cleared and the local service opened; the service's port (0 when a database can't
        /// be reached).
        /// </summary>
        public static int Start()
        {
            if (!string.IsNullOrEmpty(SQLiteHelper.Instance.InitFace()))
            {
                return 0;
            }
            SQLiteCreateDb.CreateTables();
            SQLiteCreateDb.UpdateSql();
            new SQLiteSyncSaleProxy().SyncSaleType = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite.SyncSaleType.Server;

            if (!SysCreateDb.TestNpgsql())
            {
                return 0;
            }

            SysCreateDb.CreateTables();
            SysCreateDb.UpdateSql();
            SysCreateDb.UpdateColumnSql();
            SysCreateDb.UpdateColumnPrimarykeySql();

            var saleOrderProxy = new SaleOrderProxy();
            saleOrderProxy.CleanLocked();
            saleOrderProxy.DeleteWctUnReceiveOrder();
            new DeskProxy().CleanLocked();

            // The master's cashier signs in online; a new store downloads the cloud's data.
            string msg = "";
            if (!SysTool.TestServerConnection() || SysEnvironment.IsBreakNetwork)
                Console.WriteLine("数据下传 no cloud at " + SysConfig.WebApiHost);
            else if (!new LoginProxy().OnLineLogin(ConfigurationManager.AppSettings["TenantCode"], ConfigurationManager.AppSettings["Account"], ConfigurationManager.AppSettings["Password"], "", ref msg))
                Console.WriteLine("数据下传 login " + msg);
            else if (SystemParamTool.GetValue("NeedReDownData", "N", SysEnvironment.TenantData.TenantId) == "Y")
            {
                var list = SysDataTool.GetDownlistData().Data;
                FrmDown.DownLoad(list, false, (index, err) => Console.WriteLine("数据下传 " + list[index].DataName + (string.IsNullOrEmpty(err) ? " √" : " × " + err)));
            }

            // FrmBackground.OpenLocalServer: from LocalServerPort on, five tries within 9500-9700,
            // and the port that opened is kept for the secondary tills.
            var syncSaleProxy = new SyncSaleProxy();
            int port = syncSaleProxy.LocalServerPort;
            int currectPort = port;
            for (int connectTimes = 0; connectTimes < 5; connectTimes++)
            {
                if (WebService.Test.WebServerHelper.OpenLocalServerEvent(true, currectPort))
                {
                    if (currectPort != port)
                        syncSaleProxy.LocalServerPort = currectPort;
                    return currectPort;
                }
                currectPort = currectPort >= 9700 ? 9500 : currectPort + 1;
            }
            return port;
        }
    }
}

// Stand-in for the restaurant till that hosts the WCT3 ordering helper (090). As the master till it
// works on the branch PostgreSQL (ClientType 1), takes table orders and has an operator (0001)
// logged in; its branch and number come from its settings file (BranchNo, PosNo). The till starts the
// helper through WCT3AppContext (079): InitConfigValue (079's services on the branch PostgreSQL,
// Bootup.Init, SetProduct(WctPos)), StartBus (helper mode "2") and, from its menu, ShowMain; on
// closing StopBus. With no argument this host does those steps, and starts the Koubei order job
// (017) as the till does. Given a helper mode it does the
// same steps on the helper's own services on SQL Server (091) instead. It shows the helper's window
// and closes the helper when the window is closed. Given "kz" it starts the KZ helper (085) through
// the till's KZ plug-in (069's KZAppContext: InitConfigValue, the KZ shop code, StartBus, ShowMain,
// StopBus) instead. Given "mobile" it starts the pads' host (087) as the till does for the pads'
// product: the pads' services (012) on the branch PostgreSQL, the registered devices, the till's
// hooks that the pads' services call (open a table, urge a table's dishes: 035's table and kitchen
// services), the pads' saved config, the local Web API on the port of the setting localport; it
// serves until the process ends.
//   WCT3Host.exe [helper mode on 091: 1 head office, 2 branch, 3 single shop]
//   WCT3Host.exe kz [KZ shop code]
//   WCT3Host.exe mobile
using System;
using System.Configuration;
using System.IO;
using System.Xml.Linq;
using System.Threading;
using System.Windows.Forms;
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Mobile.Common;
using EVMETOR.MobileShop.Common;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using EVMETOR.Client.Common;
using EVMETOR.Core.Utils;
using EVMETOR.KBOrderServices;
using EVMETOR.KZService;
using JalviNo.Dinner.KB.Client;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Newtonsoft.Json;
using EVMETOR.WCTServiceExtensions;

namespace WCT3Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // the till on its branch database, for the helpers on it (a helper mode is on SQL Server)
            if (args.Length == 0 || args[0] == "kz" || args[0] == "mobile")
            {
                StartTill();
            }
            if (args.Length > 0 && args[0] == "kz")
            {
                KZAppContext.InitConfigValue();
                if (args.Length > 1)
                {
                    KZAppContext.SetkzShopCode(args[1]);
                }
                if (KZAppContext.StartBus())
                {
                    KZAppContext.ShowMain(null);
                }
                KZAppContext.StopBus();
                return;
            }
            if (args.Length > 0 && args[0] == "mobile")
            {
                StartMobileHost(ConfigurationManager.AppSettings["localport"]);
                Console.WriteLine("LocalEPosHost serving port " + ConfigurationManager.AppSettings["localport"]);
                Thread.Sleep(Timeout.Infinite);
            }
            if (args.Length == 0)
            {
                WCT3AppContext.InitConfigValue();
                StartKoubei();
                if (WCT3AppContext.StartBus())
                {
                    WCT3AppContext.ShowMain(null);
                }
                WCT3AppContext.StopBus();
                return;
            }
            string helperMode = args[0];
            Bootup.Init(false, OperatingMode.Localized);
            Bootup.SetProduct(ProductCode.WctPos);
            if (Bootup.Start(helperMode))
            {
                Bootup.ShowConfig(helperMode);
            }
            Bootup.Close();
        }

        /// <summary>
        /// 口碑点餐: the Koubei order job on the branch database (its tables); it serves only when
        /// a Koubei account is stored (kb_helper_cfg), and then the till reads the Koubei orders.
        /// </summary>
        public static void StartKoubei()
        {
            EVMETOR.Mobile.Common.DataProviderFactory.FactoryMethod = () => new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            StartupKBOrderServiceJob.Init(IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini"));
            ClientConfig.Current.EnableKB = KBApplictionInitialization.CheckUserBaseData();
        }

        /// <summary>
        /// The master till on the branch PostgreSQL, taking table orders, with an operator logged in:
        /// its branch (BranchNo, with the branch's row of the branch database), its number (PosNo)
        /// and the branch server it calls (ServerAddress), from this stand-in's settings file, and
        /// its own settings file (Data), which the till's settings code reads and writes.
        /// </summary>
        public static void StartTill()
        {
            // WCT3Host.exe.config, also where another program's process starts the till
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location).AppSettings.Settings;
            GlobalConfig.Current.ClientType = "1";
            ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.SaleMode = "Table";
            ClientConfig.Current.BranchNo = settings["BranchNo"]?.Value;
            ClientConfig.Current.PosNo = settings["PosNo"]?.Value;
            // The branch server the till calls (the branch host stand-in), where one is set.
            string server = settings["ServerAddress"]?.Value;
            if (server != null)
            {
                ClientConfig.Current.ServerAddress = GlobalConfig.Current.ServerWebAddr = server;
            }
            EVMETOR.Core.Singleton<OperatorModel>.Instance = new OperatorModel { VchOperID = "0001" };
            ConfigureModelMapping.Configure();
            ClientConfig.Current.OwnerBranch = ServiceProxy.Create<ICompanyService>().GetCompany(ClientConfig.Current.BranchNo);
            // A new till's settings file holds only its root, to which the settings code adds.
            if (!File.Exists(ClientConfig.Current.Enviroument.ConfigFile))
            {
                new XDocument(new XElement("Configuration")).Save(ClientConfig.Current.Enviroument.ConfigFile);
            }
        }

        /// <summary>
        /// The till's start of the pads' host: the pads' product, their services on the branch
        /// database, the devices registered there, then the local Web API on the port.
        /// </summary>
        public static void StartMobileHost(string port)
        {
            MobileCofingContext.Current.SetupProduct = ProductCodes.WCT;
            EVMETOR.MobileShop.Common.DataProviderFactory.FactoryMethod = () => new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            // the config saved through the pads' settings (SaveConfig), the default where none is saved
            MobileCofingContext.Current.MobileConfig = JsonConvert.DeserializeObject<MobileDeviceConfig>(ServiceFactory.CreateService<ISystemConfigSetting>().GetConfigInfo());
            MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
            NORVANIXHelper.OpenTable = OpenTable;
            NORVANIXHelper.SetTableUrgent = p => new KitchenBusinessService().SetTableUrgent((string)p["tableno"], (string)p["operid"]);
            LocalEPosHost.StartHost(port);
        }

        /// <summary>
        /// A pad opens a table: the till opens it as its own table screen does, on a bill number of
        /// its own, with the pad's person count, remark and operator.
        /// </summary>
        private static bool OpenTable(JObject p)
        {
            JToken opening = p["OrderTempTableModel"];
            DiningTableModel table = ServiceProxy.Create<IDiningTableService>().GetTableByNo((string)opening["TableNo"]);
            DateTime now = DateTime.Now;
            table.CurrentPerson = (int)opening["Person"];
            table.Opertime = now;
            table.Kind = "1";
            table.State = "N";
            var model = new OrderTempTableModel
            {
                TableNo = table.Tableno,
                Person = table.CurrentPerson,
                Memo = (string)opening["VchMemo"],
                OperID = (string)opening["VchOperId"],
                DtOperdate = now,
                Workno = "",
                MarkId = "",
                Waiter = "",
                BanquetTypeNo = ""
            };
            string error = "";
            return ServiceProxy.Create<IOrderTempService>().OpenTableMoblileShop(model, false, ref table, ref error);
        }
    }
}

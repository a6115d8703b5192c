// Stand-in for the self-order application's host program (not in the source): it starts the
// kiosk as AutoAppContext asks: the product name, branch, till, client type, branch server and
// branch database of its .exe.config, the branch data layer's table and type mappings, settings
// (InitConfigValue), then the login screen (ShowLogin). Its login hooks accept the operator
// that the login screen has already verified. The kiosk runs in an application domain named after
// the program, whose name gives its settings file (Data\EVMETOR.AutoOrder.xml); Mono's first
// domain has no application name.
using System;
using System.Configuration;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.PGSQLServer;

namespace EVMETOR.AutoOrder
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (AppDomain.CurrentDomain.SetupInformation.ApplicationName == null)
            {
                var exe = typeof(Program).Assembly.Location;
                var setup = new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ApplicationName = System.IO.Path.GetFileName(exe),
                    ConfigurationFile = exe + ".config"
                };
                AppDomain.CreateDomain(setup.ApplicationName, null, setup).ExecuteAssembly(exe);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var settings = ConfigurationManager.AppSettings;
            ClientConfig.Current.Enviroument.ProductName = settings["ProductName"];
            ClientConfig.Current.BranchNo = settings["BranchNo"];
            ClientConfig.Current.PosNo = settings["PosNo"];
            ClientConfig.Current.ServerAddress = settings["ServerAddress"];
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = settings["ClientType"];
            GlobalConfig.Current.PGSQLConnectionStrings = PgConfig.Current.PGSQLConnectionStrings = settings["PGSQLConnectionStrings"];
            AutoAppContext.ApiPosLogin = operId => true;
            AutoAppContext.ApiPosLogout = operId => { };
            EVMETOR.Middleware.ConfigureModelMapping.Configure();
            AutoAppContext.InitConfigValue();
            AutoAppContext.ShowLogin();
        }
    }
}

// Stand-in for the self-order application's host program (not in the source): it starts the
// kiosk as AutoAppContext asks: the branch data layer's table and type mappings, settings
// (InitConfigValue), then the login screen (ShowLogin). Its login hooks accept the operator
// that the login screen has already verified.
using System;
using System.Windows.Forms;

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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AutoAppContext.ApiPosLogin = operId => true;
            AutoAppContext.ApiPosLogout = operId => { };
            EVMETOR.Middleware.ConfigureModelMapping.Configure();
            AutoAppContext.InitConfigValue();
            AutoAppContext.ShowLogin();
        }
    }
}

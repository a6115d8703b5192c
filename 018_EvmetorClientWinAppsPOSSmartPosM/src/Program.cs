using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;

namespace Evmetor.Client.WinApps.POS.SmartPos
{
    /// <summary>
    /// 收银程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 启动背景窗口：初始化数据库与本地服务后打开登录窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmBackground());
        }
    }
}

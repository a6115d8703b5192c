using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartUpdatePro
{
    /// <summary>
    /// 升级程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 参数：升级包下载地址，程序类型（kds、queue、buffet，默认收银）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmCloudCYUpdate(args));
        }
    }
}

using System;
using System.Windows.Forms;

namespace ViceDisplay
{
    static class Program
    {
        /// <summary>
        /// 副屏程序入口，由收银程序（ViceController.ViceManager.InitVice）带参数启动：
        /// 产品版本 连接串 门店编号 机构编号 POS号 操作员 收银程序进程号 收银程序进程名
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (!StartParam.Parse(args))
            {
                MessageBox.Show("副屏程序须由收银程序启动！", "提示");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}

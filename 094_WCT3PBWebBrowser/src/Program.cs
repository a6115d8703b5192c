/*
 * Stand-alone launcher: calls BootUp.Open in test mode with fixed shop, branch, table and employee
 * values, blocking until the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace WCT3.PBWebBrowser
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
            BootUp b = new BootUp();
            b.Open(true, "60006318","0101", "0101", "0000");
        }
    }
}

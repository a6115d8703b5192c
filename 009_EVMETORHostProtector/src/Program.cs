/*
 * Starts the hidden protector form, at most one instance per installation folder.
 */
namespace EVMETOR.Host.Protector
{
    using EVMETOR.Middleware;
    using System;
    using System.Security.Cryptography;
    using System.Threading;    
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool flag;
            // The mutex name is the base directory with backslashes turned into underscores, so a
            // second copy launched from the same folder finds it already created and exits.
            Mutex mutex = new Mutex(true, AppDomain.CurrentDomain.BaseDirectory.Replace("\\", "_") + "_EVMETOR.Host.Protector", out flag);
            if (flag)
                mutex.ReleaseMutex();
            else
                return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

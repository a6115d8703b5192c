/*
 * Entry point: it allows one running instance through a named mutex, installs handlers that show
 * and log unhandled exceptions, opens the database, reads an optional operator ID from the command
 * line, then requires a valid server configuration (offering the setup form once) and a login
 * unless the operator was passed in, before running the main weighing form. Each early return ends
 * the program without showing the main form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ElectronicScale;
using System.Threading;

namespace EVMETOR.ElectronicScale
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced while Main runs the message loop.
        /// </summary>
        static Mutex appMutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // 确保同一时刻，仅仅启动一个程序唯一实体
            bool bCreatedNew;
            // With initiallyOwned true the first process owns the mutex; a later one sees
            // bCreatedNew false, closes its handle and exits.
            appMutex = new Mutex(true, "EVMETOR.ElectronicScale", out bCreatedNew);
            if (bCreatedNew == false)
            {
                appMutex.Close(); appMutex = null;
                MessageBox.Show("示例电子秤程序已开启，进程为SISS.ElectronicScale！", "提示");
                return;
            }


            // CatchException mode routes UI-thread exceptions to ThreadException so the message
            // loop keeps running; exceptions on other threads reach the AppDomain handler instead.
            try
            {
                //捕捉未经处理的异常 
                System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                System.Windows.Forms.Application.ThreadException += Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException; 

                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show(error.Message);
                GLog.WriteLog(error, "");
            } 

            //打开数据库 

            try
            {
                GParam.ProductVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // A failed open only shows a message; startup continues regardless.
                DalBase dbaccess = new DalBase();
                dbaccess.dbOpen();
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show(error.Message);
            }


            #region 程序参数

            // The raw arguments are logged joined by "|".
            GLog.WriteLog(string.Join("|", args));

            bool isParam = false;
            // Only the fifth argument is read, as the operator ID, and its presence also skips the
            // login form; with fewer than five the default OperID stays.
            if (args.Length >=5)
            {
                GParam.OperID = args[4];
                isParam = true;
            }
            #endregion

            using (FrmSetup frmSetup = new FrmSetup())
            {
                // InitStartData is checked before the setup dialog and again after it, so a dialog
                // closed with anything but Cancel must still leave a valid configuration or the
                // program exits.
                if (frmSetup.InitStartData() == false)
                {
                    DialogResult mRet = frmSetup.ShowDialog();
                    if (mRet == DialogResult.Cancel)
                    {
                        return;
                    }

                    //再次判断
                    if (frmSetup.InitStartData() == false)
                    {
                        MessageBox.Show("传秤服务器信息配置不正确！", "提示");
                        return;
                    }
                }
            }

            // 启动登录界面
            if (isParam == false)
            {
                FrmLogin frmlogin = new FrmLogin(GParam.BranchNo);
                frmlogin.ShowDialog();
                // An empty user name after the dialog closes means no login took place, so the
                // program exits.
                if (string.IsNullOrEmpty(frmlogin._userName.Trim()))
                {
                    return;
                }
            }

            RunForm1();

            
        }

        private static void RunForm1()
        {
            try
            {
                // Application.Run blocks until the main form closes; an exception escaping it is
                // shown and logged here instead of ending the process abruptly.
                System.Windows.Forms.Application.Run(new FrmElectronicWeigher());

            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show(error.Message);
                GLog.WriteLog(error, "");
            } 
        }

        /// <summary>
        /// Handles exceptions from any thread; the message box and log write run on the thread that
        /// raised it.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exc = e.ExceptionObject as Exception;
            if (exc != null)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                GLog.WriteLog(exc, "");
            } 
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Exception exc = e.Exception;
            if (exc != null)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                GLog.WriteLog(exc, "");
            }
        }

    }
}

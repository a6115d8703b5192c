/*
 * Starts the client as a single instance and installs process-wide error handling around it. A
 * named mutex owned from startup marks the running instance. A second launch finds it taken, shows
 * a notice and exits, and the owner releases the mutex when the application exits. Exceptions from
 * the UI thread, from other threads and from Main itself are formatted into text, written with
 * GLogger.WriteTxtLog and shown in an FrmError dialog, parented to the form GetBackForm picks when
 * one is open. SQL connection errors on the UI thread get a short disconnect message instead.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client
{
    static class Program
    {
        /// <summary>
        /// Kept for the whole run so the mutex stays owned. It is set to null only on the
        /// duplicate-instance path.
        /// </summary>
        static System.Threading.Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool bIsApplicationRunning;
            // With initiallyOwned true, the out flag is true only when this call created the mutex
            // and this thread owns it. False means another process already holds it.
            appMutex = new System.Threading.Mutex(true, "EVMETOR.Renbenor.Client", out bIsApplicationRunning);
            if (!bIsApplicationRunning)
            {
                //已经有一个实例了，先关闭先前实例句柄
                appMutex.Close();
                // Setting it to null stops RelMutex from touching the closed handle.
                appMutex = null;
                System.Windows.Forms.MessageBox.Show("云帆烘焙之星管理系统 9已开启，进程为SISS.Renbenor.Client！", "提示");
                return;
            }
            try
            {
                // CatchException sends UI-thread exceptions to ThreadException instead of ending
                // the message loop. It must be set before any window is created, so it comes
                // before Application.Run.
                System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
                Application.ThreadException += Application_ThreadException;
                // Catches exceptions from threads other than the UI thread, which ThreadException
                // does not receive.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Releasing the mutex on exit lets a later launch start.
                Application.ApplicationExit += OnApplicationExit;

                Application.Run(new FrmBackground());
            }
            catch (System.Exception ex)
            {
                // Reached when an exception escapes Application.Run itself, for example one thrown
                // while constructing FrmBackground. The log text uses the same layout as the
                // thread handler.
                string str = "";
                string strDateInfo = "出现应用程序未处理的异常：" + System.DateTime.Now.ToString() + "\r\n";
                if (ex != null)
                {
                    str = string.Format(strDateInfo + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                    ex.GetType().Name, ex.Message, ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        str += string.Format(strDateInfo + "InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                            ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                    }
                }
                else
                {
                    str = string.Format("应用程序线程错误:{0}", ex);
                }
                GLogger.WriteTxtLog(str);
                FrmError fe = new FrmError(ex.Message, (ex.TargetSite != null && ex.TargetSite.ReflectedType != null) ? ex.TargetSite.ReflectedType.Name : "", ex.TargetSite != null ? ex.TargetSite.Name : "", ex.StackTrace, str);
                // A parent is passed only while some form is open, because GetBackForm returns
                // null otherwise.
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    fe.ShowDialog(GetBackForm());
                }
                else
                {
                    fe.ShowDialog();
                }
            }
        }

        private static void OnApplicationExit(object sender, EventArgs e)
        {
            RelMutex();
        }

        /// <summary>
        /// 释放全局变量
        /// </summary>
        public static void RelMutex()
        {
            try
            {
                // appMutex stays non-null after Close, so a repeated call works on a closed
                // handle. That failure, and any other, is swallowed by the catch.
                if (appMutex != null)
                {
                    // ReleaseMutex succeeds only on the thread that owns the mutex, which is the
                    // one that ran Main. On any other thread it throws, and the catch swallows the
                    // exception.
                    appMutex.ReleaseMutex();
                    appMutex.Close();
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// 应用程序线程全局异常处理
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string str = "";
            string strDateInfo = "出现应用程序未处理的异常：" + System.DateTime.Now.ToString() + "\r\n";
            System.Exception error = e.Exception;
            if (error != null)
            {
                str = string.Format(strDateInfo + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                error.GetType().Name, error.Message, error.StackTrace);
                if (error.InnerException != null)
                {
                    str += string.Format(strDateInfo + "InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        error.InnerException.GetType().Name, error.InnerException.Message, error.InnerException.StackTrace);
                }
            }
            else
            {
                str = string.Format("应用程序线程错误:{0}", e);
            }
            // The text is logged before any dialog appears, so it is kept even if showing the
            // dialog fails.
            GLogger.WriteTxtLog(str);
            //与服务器断开，后台出现和sql相关的错误，提示连接已断开后直接返回
            if (error.GetType() == typeof(SqlException) || (error.InnerException != null && error.InnerException.GetType() == typeof(SqlException)))
            {
                SqlException sErr;
                if (error.InnerException != null && error.InnerException.GetType() == typeof(SqlException))
                {
                    sErr = error.InnerException as SqlException;
                }
                else
                {
                    sErr = error as SqlException;
                }
                if (sErr.Number == 2 || sErr.Number == 233 ||sErr.Message.IndexOf("error: 0") > 0 ||sErr.Message.IndexOf("error: 40")>0 )
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("与服务器的连接已断开，请检查连接!");
                    return;
                }
            }

            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                FrmError fe = new FrmError(error.Message, (error.TargetSite != null && error.TargetSite.ReflectedType != null) ? error.TargetSite.ReflectedType.Name : "",
                    error.TargetSite != null ? error.TargetSite.Name : "", error.StackTrace, str);
                fe.ShowDialog(GetBackForm());
            }
            else
            {
                FrmError fe = new FrmError(error.Message, (error.TargetSite != null && error.TargetSite.ReflectedType != null) ? error.TargetSite.ReflectedType.Name : "",
                error.TargetSite != null ? error.TargetSite.Name : "", error.StackTrace, str);
                fe.ShowDialog();
                
            }
        }

        /// <summary>
        /// 应用程序未处理的异常处理
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string str = "";
            // ExceptionObject need not be an Exception, so error can be null here; the form below
            // allows for that.
            System.Exception error = e.ExceptionObject as System.Exception;
            string strDateInfo = "出现应用程序未处理的异常：" + System.DateTime.Now.ToString() + "\r\n";
            if (error != null)
            {
                // Unlike the thread handler, this text gives the message and stack trace but not
                // the exception type.
                str = string.Format(strDateInfo + "Application UnhandledException:{0};\n\r堆栈信息:{1}", error.Message, error.StackTrace);

                if (error.InnerException != null)
                {
                    str += string.Format(strDateInfo + "InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        error.InnerException.GetType().Name, error.InnerException.Message, error.InnerException.StackTrace);
                }
            }
            else
            {
                str = string.Format("Application UnhandledError:{0}", e);
            }

            GLogger.WriteTxtLog(str);

            //这里未处理好的时候，让它继续启动，用户就能继续操作，而不需要关闭
            FrmError fe = new FrmError(error != null ? error.Message : str, (error != null && error.TargetSite != null && error.TargetSite.ReflectedType != null) ? error.TargetSite.ReflectedType.Name : "", error != null && error.TargetSite != null ? error.TargetSite.Name : "", error != null ? error.StackTrace : "", str);

            // Every use of error in the FrmError arguments is guarded. When error is null, str
            // carries the whole event text as the message.
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                fe.ShowDialog(GetBackForm());
            }
            else
            {
                fe.ShowDialog();
            }
        }


        /// <summary>
        /// 查找后台最上层的窗口
        /// </summary>
        private static System.Windows.Forms.Form GetBackForm()
        {
            // Callers check the open-form count first, so this null return is only a fallback.
            if (System.Windows.Forms.Application.OpenForms.Count <= 0)
            {
                return null;
            }

            System.Windows.Forms.Form form = null;
            //从底层开始查找。
            for (int i = System.Windows.Forms.Application.OpenForms.Count - 1; i >= 0; i--)
            {
                // Scans from the highest index down and stops at the first top-level form. If none
                // is top-level, the loop ends on index 0 and returns that form anyway.
                form = System.Windows.Forms.Application.OpenForms[i];
                if (form.TopLevel)
                {
                    break;
                }
            }

            return form;
        }
    }
}

/*
 * Starts the client as a single instance, installs handlers for exceptions on the UI thread and on
 * other threads, and runs FrmBackground as the main form. A named mutex created at startup detects
 * a second launch and is released when the application exits. Unhandled exceptions are logged
 * through GLogger and shown in FrmError, owned by a top-level open form when one exists.
 * Exceptions whose message mentions the server are handled apart: changed sheet forms are saved to
 * local XML and no error form is shown.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using System.Threading;
using System.Diagnostics;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Pos;
using System.IO;
using EVMETOR.FOOD.Transfer;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field for the whole run so the named mutex stays owned until RelMutex
        /// releases it.
        /// </summary>
        private static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool flag;
            // The mutex is requested as initially owned; flag is true only when this call created
            // it, so a second running copy gets false.
            appMutex = new Mutex(true, "EVMETOR.FOOD.Client", out flag);
            if (!flag)
            {
                // This copy never owned the mutex, so it only closes its handle and shows the
                // notice, and Main returns without starting the UI.
                appMutex.Close();
                appMutex = null;
                MessageBox.Show("蓝橙秤心管家门店管理系统 3已开启，进程为SISS.FOOD.Client！", "提示");
            }
            else
            {
                try
                {
                    // CatchException sends UI-thread exceptions to the ThreadException handler
                    // instead of ending the process; it has to be set before any window is
                    // created.
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += Application_ThreadException;
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.ApplicationExit += new System.EventHandler(OnApplicationExit);

                    // Run blocks until the main form closes; the catch below sees only exceptions
                    // that escape the handlers, such as ones raised while FrmBackground is being
                    // constructed.
                    Application.Run(new FrmBackground());
                }
                catch (Exception ex)
                {
                    string strDateInfo = "";
                    //获取系统外的错误信息，如setup 
                    string msg = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
                    if (ex != null)
                        strDateInfo = string.Format(msg + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
                    else
                        strDateInfo = string.Format("应用程序线程错误:{0}", ex);
                    //写到日志文本里
                    GLogger.WriteTxtLog(strDateInfo);
                    // TargetSite can be null, so the class and method names fall back to empty
                    // strings.
                    FrmError fm = new FrmError(ex.Message, (ex.TargetSite != null && ex.TargetSite.ReflectedType != null) ? ex.TargetSite.ReflectedType.Name : "", ex.TargetSite != null ? ex.TargetSite.Name : "", ex.StackTrace, strDateInfo);
                    if (Application.OpenForms.Count > 0)
                        fm.ShowDialog(GetBackForm());
                    else
                        fm.ShowDialog();
                }
            }
        }

        private static void OnApplicationExit(object sender, EventArgs e)
        {
            RelMutex();
        }

        /// <summary>
        /// Public, so it can also be called from elsewhere. Any exception from releasing or closing
        /// is swallowed, such as one raised on a second call after the handle was closed.
        /// </summary>
        public static void RelMutex()
        {
            try
            {
                if (appMutex != null)
                {
                    appMutex.ReleaseMutex();
                    appMutex.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// 捕获系统内的UI线程异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string strDateInfo = "";
            string msg = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            //在这里就处理异常，不会向外抛出
            Exception ex = e.Exception;
            if (ex != null)
            {
                //source：发生异常的应用程序或对象的名称 problemc故障模块名：ClassName+FuncName 
                //异常类型：ex.GetType().Name,四参数：source、message、problemc、stackTrace
                if (ex.Message.Contains("服务器") || ex.Message.ToLower().Contains("the server")) //判断是否是网络断开引起的异常
                {
                    MsgBox.Show("无法连接到服务器，网络异常，请检查后重试！");
                    //断开网络之后在改过的单不提醒，直接自动保存，没保存的话退出的时候会提醒
                    bool changSaved = false;
                    // Sheet forms are picked by a Name containing "FrmSheet", minus the five
                    // excluded names.
                    foreach (Form f in Application.OpenForms)
                    {
                        //把单据中的数据保存到本地
                        if (f.Name.Contains("FrmSheet") &&
                            f.Name != "FrmSheetMD" && f.Name != "FrmSheetPD" &&
                            f.Name != "FrmSheetRP" && f.Name != "FrmSheetJK" && f.Name != "FrmSheetPX")
                        {
                            FrmSheet fshet = f as FrmSheet;
                            // Only sheets that have unsaved changes and also allow offline
                            // auto-import are saved.
                            if (fshet._isChange && fshet.IsAutoImportOffLineData)
                            {
                                // For a TransNo of PI001 the file is PI001Master.xml inside
                                // GSys.SheetDataFile.
                                string xmlFile = GSys.SheetDataFile + "\\" + string.Format("{0}{1}", fshet.TransNo, "Master.xml");
                                try
                                {
                                    // If the folder cannot be created, the error is logged and the
                                    // loop stops, so later sheets are not saved; the branch still
                                    // returns without the error form.
                                    if (!Directory.Exists(GSys.SheetDataFile))
                                        Directory.CreateDirectory(GSys.SheetDataFile);
                                }
                                catch (Exception NotExist) { ex = NotExist; GLogger.WriteTxtLog(msg + NotExist.ToString()); break; }

                                List<string> labCob = null;
                                RemForm.RememberForm(f, labCob, xmlFile);

                                // The form state is written to the XML file first, then the
                                // sheet's own offline export runs, and the sheet counts as saved.
                                fshet.AutoExportOffLineData();
                                changSaved = true;
                            }
                        }
                    }
                    if (changSaved)
                        MsgBox.Show("修改过的单据，已自动保存到本地，在重新登录后，打开对应单据将会自动加载！");
                    // Returning here skips both the log entry and FrmError for connection errors.
                    return;
                }
                strDateInfo = string.Format(msg + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                                ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            else
                strDateInfo = string.Format("应用程序线程错误:{0}", e);
            //写到日志文本里
            GLogger.WriteTxtLog(strDateInfo);

            // A missing ReportViewer assembly gets an install hint instead of the error form.
            // IndexOf must be above 0, so a message that starts with the assembly name does not
            // match.
            if (ex.GetType() == typeof(FileNotFoundException) && ex.Message.IndexOf("Microsoft.ReportViewer.WinForms") > 0)
            {
                MsgBox.Show("未安装ReportViewer组件,请在门店安装包下对应 ReportViewer9.0 程序安装,重启程序进行重试!");
                return;
            }

            FrmError fm = new FrmError(ex.Message, (ex.TargetSite != null && ex.TargetSite.ReflectedType != null) ? ex.TargetSite.ReflectedType.Name : "", ex.TargetSite != null ? ex.TargetSite.Name : "", ex.StackTrace, strDateInfo);
            if (Application.OpenForms.Count > 0)
                fm.ShowDialog(GetBackForm());
            else
                fm.ShowDialog();
        }

        /// <summary>
        /// 捕获系统内的非UI线程异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string strDateInfo = "";
            // Get the exception object.
            Exception ex = e.ExceptionObject as Exception;
            string msg = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            // ExceptionObject is not always an Exception, so ex can be null here.
            if (ex != null)
            {
                strDateInfo = string.Format(msg + "Application UnhandledException:{0};\n\r堆栈信息:{1}", ex.Message, ex.StackTrace);
            }
            else
            {
                strDateInfo = string.Format("Application UnhandledError:{0}", e);
            }
            //写到日志里
            GLogger.WriteTxtLog(strDateInfo);
            // ex is null when the thrown object is not an Exception; the form then shows the
            // logged text.
            FrmError fm = new FrmError(ex != null ? ex.Message : strDateInfo, (ex != null && ex.TargetSite != null && ex.TargetSite.ReflectedType != null) ? ex.TargetSite.ReflectedType.Name : "", ex != null && ex.TargetSite != null ? ex.TargetSite.Name : "", ex != null ? ex.StackTrace : "", strDateInfo);
            // The process may still terminate after this handler returns, as e.IsTerminating
            // reports.
            if (Application.OpenForms.Count > 0)
                fm.ShowDialog(GetBackForm());
            else
                fm.ShowDialog();
        }

        /// <summary>
        /// Scans open forms from the most recently opened back to the first and returns the first
        /// top-level one. If none is top-level it returns the form at index 0, and it returns null
        /// when no form is open.
        /// </summary>
        private static Form GetBackForm()
        {
            Form fm1 = null;
            if (Application.OpenForms.Count <= 0) return null;
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                fm1 = Application.OpenForms[i];
                if (fm1.TopLevel) break;
            }
            return fm1;
        }     
    }
}

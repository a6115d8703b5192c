/*
 * Runs the updater as a single instance, reads its launch arguments and hands them to FrmUpdater.
 * Main first claims a named mutex, then wires both unhandled-exception handlers. When five or more
 * arguments are given, it sets UpgradeUtils.UpdateBaseAddress before the form starts. Log appends
 * to Update\Log.txt under the base directory and is the shared output for the handlers and the XML
 * helpers. SaveSetting and RemoveSetting each load, change and save an XML settings file in one
 * call, using ExistsConfig to look only at direct children of the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EVMETOR.Updater
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced, and owned, for the whole run of
        /// the process.
        /// </summary>
        private static System.Threading.Mutex mutex;
        [System.Runtime.InteropServices.DllImport("Shell32.dll")]
        private static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
        [STAThread]
        static void Main(string[] args)
        {
            bool novel = false;
            // The mutex is named after the product name and requested as initially owned; novel
            // comes back false when another process already created it, which is how a second
            // updater is detected.
            mutex = new System.Threading.Mutex(true, Application.ProductName, out novel);
            if (!novel)
            {
                MessageBox.Show("当前已有更新程序运行中，请稍候尝试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                mutex.Close();
                System.Environment.Exit(0);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CatchException sends UI-thread exceptions to Application_ThreadException instead of
            // the default error dialog; this mode has to be set before any form is created, which
            // is why it comes before Application.Run.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
     
            string exename = "";
            string configPath = "";
            string updateSrc = "";
            string map = ""; string url = "";
            // With fewer than five arguments all five strings stay empty and UpdateBaseAddress is
            // left untouched, so FrmUpdater receives empty values.
            if (args.Length < 5)
            {
                 Log("######   手动启动，无参数");
            }
            else
            {
                Log("######    前台升级自动启动");
                foreach (string item  in args)
                {
                    Log("item:" + item);
                }
                // Arguments are positional: executable name, config path, update source, map, url;
                // any beyond the fifth are logged but otherwise ignored.
                exename = args.First() ;
                configPath = args.Skip(1).First();

                updateSrc = args.Skip(2).FirstOrDefault();
                 map = args.Skip(3).FirstOrDefault();
                 url = args.Skip(4).FirstOrDefault();

                // The Uri constructor throws if the update source is not an absolute URI, and this
                // happens before the form exists.
                UpgradeUtils.UpdateBaseAddress = new Uri(updateSrc);
            }

            Application.Run(new FrmUpdater(exename, configPath, map, url));
   
        }

        /// <summary>
        /// 方法将处理所有未处理的线程异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log("####CurrentDomain_UnhandledException 进入异常处理方法:" + e.ExceptionObject);
            //https://docs.microsoft.com/en-us/dotnet/desktop/winforms/advanced/how-to-handle-exceptions-in-windows-forms-applications?view=netframeworkdesktop-4.8

            FrmUpdater entryForm = Application.OpenForms.OfType<FrmUpdater>().FirstOrDefault();
            // ExceptionObject need not be an Exception; in that case it is only logged and nothing
            // is shown on the form.
            Exception ex = e.ExceptionObject as Exception;
            if (entryForm!= null && ex != null)
            {
                // Shown only while an FrmUpdater is still open; the 0 is passed through to
                // DisplayMsg as given.
                entryForm.DisplayMsg(ex.ToString(), 0);
            }
        }

        static ///方法将处理所有Winform线程异常
            void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            if (ex != null)
            {
                Log(string.Format("####Application_ThreadException,进入异常处理方法。异常信息：{0}", ex.ToString()));
                // Any exception while locating or starting the download tool, or while exiting, is
                // swallowed so the handler itself does not throw back into the message loop.
                try
                {
                    string downloadtool = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVMETOR.DownLoad.exe");

                    // Strips the first "\Update" in the path so the tool is looked for in the
                    // parent folder; for example "C:\App\Update\EVMETOR.DownLoad.exe" becomes
                    // "C:\App\EVMETOR.DownLoad.exe".
                    downloadtool = downloadtool.Replace("\\Update", "");

                    // The process exits after this dialog whether the user picks OK or Cancel; OK
                    // only adds an attempt to start the download tool first.
                    if (System.Windows.Forms.MessageBox.Show(string.Format("本次升级失败，异常信息：{0}，\r\n是否重新下载升级包？", ex.Message), "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        int i = ShellExecute(IntPtr.Zero, "Open", downloadtool, "", null,1); //下载工具原址
                        // ShellExecute returns a value of 32 or less on failure, so anything up to
                        // 32 means the tool did not start.
                        if (i <= 32)
                        {
                            System.Windows.Forms.MessageBox.Show("启动下载工具失败，请查看下载工具文件或者调用参数是否正确！", "提示");
                        }

                    }
                    Environment.Exit(0);
                }
                catch
                { }
            }

        }

        public static void Log(string str)
        {
            // The Update folder is created on demand so the first log call works on a fresh
            // install; each entry is one line of "yyyy-MM-dd HH:mm:ss", two spaces, then the
            // message.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update"));
            }
            System.IO.File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + str + Environment.NewLine);
        }

        #region 配置文件读出，修改和保存
        /// <summary>
        /// 保存配置信息
        /// </summary>
        public static void SaveSetting(string settingXmlPath, string configName, string value)
        {
            try
            {
                // A missing file, bad XML or a name that is not a valid XML element name all land
                // in the catch, where only the message is logged; the caller gets no sign that
                // nothing was saved.
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(settingXmlPath);
                ///判断是否配置中没有此节点，如果是则增加；如果存在则修改
                if (ExistsConfig(configName, xDoc))
                {
                    // Only the first direct child of the root with this name is changed; deeper
                    // elements with the same name are not looked at.
                    xDoc.Root.Element(configName).SetValue(value);
                    /*此方法只有节点值不为Null或者空值时有效，path节点无下级节点也可*/
                }
                else
                {
                    System.Xml.Linq.XElement xElement = new System.Xml.Linq.XElement(configName);
                    xElement.Value = value;
                    xDoc.Root.Add(xElement);
                }
                xDoc.Save(settingXmlPath);
            }
            catch (Exception e)
            {
                Log(e.Message);
            }
        }

        /// 验证此节点是否存在
        private static bool ExistsConfig(string configName, System.Xml.Linq.XDocument xDoc)
        {
            // Element returns the first matching direct child of the root, or null when there is
            // none.
            System.Xml.Linq.XElement xEle = xDoc.Root.Element(configName);
            return xEle != null;
        }

        /// 删除此节点
        public static bool RemoveSetting(string settingXmlPath, string configName)
        {
            try
            {
                // A blank or whitespace-only name counts as already removed and returns true
                // without opening the file; a null name throws here and ends in the catch,
                // returning false.
                if (string.IsNullOrEmpty(configName.ToString().Trim()))
                {
                    return true;
                }
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Load(settingXmlPath);
                if (!ExistsConfig(configName, xDoc))
                {
                    ///考虑到如果没有摄像头的话，配置节点连生成都没有生成，所以无需移除
                    return true;
                }
                xDoc.Root.Element(configName).Remove();
                xDoc.Save(settingXmlPath);
                // Checked again after saving because Remove drops only the first match: with two
                // sibling elements of the same name, one is removed and saved, the second is still
                // found and the method returns false.
                if (!ExistsConfig(configName, xDoc))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log(e.ToString());
                return false;
            }
        }
        #endregion

    }
}

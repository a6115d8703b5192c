/*
 * Updates an installed client application from a downloaded archive and then starts that
 * application again. The constructor that takes arguments reads the download URL from the first
 * argument and picks the target program from the second. On Load, a background task hands the work
 * back to the UI thread through Invoke. There, BackFiles copies any earlier archive into a dated
 * backup folder. UpdateProcedure then downloads the archive into the startup folder, extracts it
 * into downloadtemp, copies that tree over the startup folder and launches the target executable.
 * Because all of this runs on the UI thread, progress display relies on Refresh and
 * Application.DoEvents calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using Ionic.Zip;
using System.Text;
using Microsoft.Win32;
using Evmetor.Client.WinApps.POS.SmartUpdatePro.Properties;
using Evmetor.Client.WinApps.POS.Common;

//美食家3在线升级程序
namespace Evmetor.Client.WinApps.POS.SmartUpdatePro
{
    public partial class FrmCloudCYUpdate : Form
    {
        /// <summary>
        /// 升级的应用程序
        /// </summary>
        string _appName = "美食家3云餐饮收银";
        /// <summary>
        /// 操作程序
        /// </summary>
        string _OperName = "Evmetor.Client.WinApps.POS.SmartPosPro";
        /// <summary>
        /// 升级文件下载地址
        /// </summary>
        string _Url;
        /// <summary>
        /// 临时文件夹
        /// </summary>
        private string zipTempPath = Application.StartupPath + "\\downloadtemp\\";
        /// <summary>
        /// 更新主目录
        /// </summary>
        private  string updateFilePath = Application.StartupPath;
        /// <summary>
        /// Archive name used for the download target, the backup copy and the choice between zip
        /// and rar extraction; only the "kds" type changes it.
        /// </summary>
        string _zipFileName = "epicure_upgrade.zip";

        public FrmCloudCYUpdate()
        {
            InitializeComponent();
            // The two checks are independent; if both flags are set, the clique icon wins because
            // it is assigned last.
            if (SysEnvironment.IsBaked)
            {
                Icon = Resources.bakedIco;
            }
            if (SysEnvironment.IsClique)
            {
                Icon = Resources.cliqueIco;
            }
        }

        public FrmCloudCYUpdate(string[] args)
        {
            InitializeComponent();
            if (SysEnvironment.IsBaked)
            {
                Icon = Resources.bakedIco;
            }
            if (SysEnvironment.IsClique)
            {
                Icon = Resources.cliqueIco;
            }
            // With no arguments _Url stays null and the download step fails inside
            // UpdateProcedure's try block.
            if (args.Length >= 1)
            {
                _Url = args[0];
            }
            string appType = string.Empty;
            // The type is lowercased, so "Queue" selects the queue branch; a missing or unknown
            // type falls to default, keeping epicure_upgrade.zip as the archive name.
            if (args.Length > 1)
            {
                appType = args[1].ToLower();
            }
            switch (appType)
            {
                case "kds":
                    _appName = "美食家3云餐饮出品";
                    _OperName = "EVMETOR.MakeOut";
                    _zipFileName = "cy_win_kds.zip";
                    break;
                case "queue":
                    _appName = "美食家3云餐饮排队";
                    _OperName = "Evmetor.Lotto";
                    break;
                case "buffet":
                    _appName = "美食家3云餐饮自助";
                    _OperName = "Evmetor.Client.WinApps.POS.SelfOrder";
                    break;
                default:
                    _appName = "美食家3云餐饮收银";
                    _OperName = "Evmetor.Client.WinApps.POS.SmartPosPro";
                    // The clique flag overrides the target only when no specific type was given.
                    if (SysEnvironment.IsClique)
                    {
                        _appName = "美食家集团版";
                        _OperName = "Evmetor.Client.WinApps.POS.SmartPOSClique";
                    }
                    break;
            }
        }

        private void FrmCloudCYUpdate_Load(object sender, EventArgs e)
        {
            InitFace();
        }

        private void InitFace()
        {
            // The task does nothing but Invoke, so BackFiles and UpdateProcedure run on the UI
            // thread, queued so that Load can return before the work starts.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
              {
                  this.Invoke(new Action(() =>
                 {
                     BackFiles();
                     UpdateProcedure();
                 }));
              });
        }

        private void buttons_click(object sender, EventArgs e)
        {
            // Dispatches by control Name; only btnClose has an action.
            string oper = (sender as Control).Name;
            if (oper == "btnClose")
            {
                // Exits the message loop and the application, then kills the process so that no
                // pending invoked update work continues.
                Application.ExitThread();
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// 文件备份
        /// </summary>
        private void BackFiles()
        {
            //备份一下文件
            string backpath = Application.StartupPath + "\\updatebak\\" + DateTime.Today.ToString("yyyyMMdd") + "\\";
            // One backup folder per day, so a second run on the same day overwrites that day's
            // copy.
            Application.DoEvents();
            if (!Directory.Exists(backpath))
            {
                Directory.CreateDirectory(backpath);
            }
            List<string> unlist = new List<string>();
            // The list holds only the archive name, so the archive is the only file backed up.
            unlist.Add(_zipFileName);
            foreach (string upname in unlist)
            {
                string sourcefilename = string.Format("{0}\\{1}", Application.StartupPath, upname);
                string backfilename = string.Format("{0}\\{1}", backpath, upname);
                try
                {
                    // Resets attributes on an old backup so the overwriting copy is not refused
                    // because of a read-only flag.
                    if (File.Exists(backfilename))
                    {
                        File.SetAttributes(backfilename, FileAttributes.Normal);
                    }
                    if (File.Exists(sourcefilename))
                    {
                        File.Copy(sourcefilename, backfilename, true);
                    }
                }
                catch
                {
                    // Any failure for an entry skips it without a message.
                    continue;
                }
                Application.DoEvents();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// 从服务端获取更新包的处理过程
        /// </summary>
        private void UpdateProcedure()
        {
            try
            {
                lbInfos.Text = "正在检测网络环境，请等待.....";
                lbInfos.Refresh();
                pbDownload.Value = 0;
                lbCheck.Checked = true;                             //第一步
                lbInfos.Text = "开始下载升级包，请等待....";
                lbInfos.Refresh();
                // The old archive is deleted before downloading; BackFiles must run first or it is
                // lost without a copy.
                string exSavePath = string.Format("{0}\\{1}", Application.StartupPath, _zipFileName);
                if (File.Exists(exSavePath))
                {
                    File.Delete(exSavePath);
                }
                // Blocks until the whole response is written to disk, pumping messages between
                // chunks so the progress bar repaints.
                DownLoadFile(_Url, _zipFileName, pbDownload);
                lbInfos.Text = string.Format("升级包下载完毕！", _zipFileName);
                lbInfos.Refresh();
                lbDownload.Checked = true;                            //第二步
                lbInfos.Text = string.Format("解压[{0}]升级包，请等待....", _zipFileName);
                lbInfos.Refresh();
                // Tested by Contains on the lowercased name, zip first; both names assigned in the
                // constructor contain "zip".
                if (_zipFileName.ToLower().Contains("zip"))
                {
                    // Entry names are decoded with the system default code page, and files already
                    // in downloadtemp are overwritten.
                    using (ZipFile zip = new ZipFile(exSavePath, Encoding.Default))
                    {
                        zip.ExtractAll(zipTempPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
                else if (_zipFileName.ToLower().Contains("rar"))
                {
                    // On a false result the procedure returns without any message and the target
                    // program is not started.
                    if (!uncompress(exSavePath, zipTempPath)) return;
                }
                // Copies the extracted tree over the startup folder, replacing the installed
                // files.
                UpdateFileCompleted(zipTempPath);
                Thread.Sleep(500);
                lbRelease.Checked = true;                          //第三步
                lbUpdate.Checked = true;
                Thread.Sleep(1000);
                // StartApplication closes this form before launching the target.
                StartApplication();
            }
            catch (Exception err)
            {
                // Shows the inner exception's message when there is one; on any failure the
                // application is not restarted.
                MessageBox.Show("升级失败!错误信息: " + (err.InnerException ?? err).Message, _appName);
                btnClose.Enabled = true;
            }
        }

        /// <summary>
        /// 下载文件，主进度
        /// </summary>
        public void DownLoadFile(string URL, string Filename, ProgressBar Prog)
        {
            string savePath = Application.StartupPath + "\\" + Filename;
            HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(URL);
            Myrq.Method = "GET";
            using (HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse())
            {
                // ContentLength is -1 when the server sends no length; Maximum then keeps its
                // default and the clamp below holds Value at it.
                long totalBytes = myrp.ContentLength;
                if (totalBytes > 0)
                {
                    Prog.Maximum = (int)totalBytes;
                }
                using (Stream st = myrp.GetResponseStream())
                using (Stream so = new FileStream(savePath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    long totalDownloadedByte = 0;
                    byte[] by = new byte[1024];
                    // Reads in 1 KB chunks; the loop ends when Read returns 0 at end of stream.
                    int osize = st.Read(by, 0, (int)by.Length);
                    while (osize > 0)
                    {
                        Application.DoEvents();
                        totalDownloadedByte = osize + totalDownloadedByte;
                        Application.DoEvents();
                        so.Write(by, 0, osize);
                        so.Flush();
                        osize = st.Read(by, 0, (int)by.Length);
                        // Clamps progress: with Maximum 100 and 2048 bytes received, Value is set
                        // to 100 instead of going out of range.
                        if (Prog.Maximum < totalDownloadedByte)
                        {
                            Prog.Value = Prog.Maximum;
                        }
                        else
                        {
                            Prog.Value = (int)totalDownloadedByte;
                        }
                    }
                    so.Close();
                    st.Close();
                }
            }
            lbInfos.Text = string.Format("升级包[{0}]下载完毕！", Filename);
            lbInfos.Refresh();
            Prog.Value = Prog.Maximum - 2;
            Thread.Sleep(500);
        }

        /// <summary>
        /// 升级包解压完毕
        /// </summary>
        private void UpdateFileCompleted(string TempPath)
        {
            if (!Directory.Exists(TempPath))
                return;
            CopyDirectory(TempPath, updateFilePath);
        }

        /// <summary>
        /// 拷贝目录及其目录下所有文件到指定目录
        /// </summary>
        /// <param name="srcDir">要拷贝的目录</param>
        /// <param name="tgtDir">目标目录</param>
        private void CopyDirectory(string srcDir, string tgtDir)
        {
            DirectoryInfo source = new DirectoryInfo(srcDir);
            DirectoryInfo target = new DirectoryInfo(tgtDir);
            // Refuses to copy a folder into its own subfolder, which would recurse without end;
            // here the target is the parent of downloadtemp, so the check passes.
            if (target.FullName.StartsWith(source.FullName, StringComparison.CurrentCultureIgnoreCase))
                throw new Exception("父目录不能拷贝到子目录！");
            if (!source.Exists)
            {
                return;
            }
            if (!target.Exists)
            {
                target.Create();
            }
            FileInfo[] files = source.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    // Files whose name contains the updater's own name are skipped, so the running
                    // updater is not replaced.
                    if (files[i].Name.Contains("Evmetor.Client.WinApps.POS.SmartUpdatePro")) continue;
                    string tempfile = target.FullName + "\\" + files[i].Name;
                    if (File.Exists(tempfile))
                    {
                        // Setting Archive replaces any read-only flag so that the overwriting copy
                        // can succeed.
                        File.SetAttributes(tempfile, FileAttributes.Archive);
                    }
                    File.Copy(files[i].FullName, tempfile, true);
                }
                catch (Exception e)
                {
                    // A per-file error is shown and the loop moves on to the next file, so a
                    // partial update is possible.
                    MessageBox.Show(e.Message);
                }
            }
            DirectoryInfo[] dirs = source.GetDirectories();
            for (int j = 0; j < dirs.Length; j++)
            {
                // Recurses into each subfolder, building the same relative path under the target.
                CopyDirectory(dirs[j].FullName, target.FullName + "\\" + dirs[j].Name);
            }
        }

        /// <summary>
        /// 解压文件至指定文件夹
        /// </summary>
        /// <param name="rarfilepath">源压缩文件</param>
        /// <param name="filepath">解压到指定的位置文件夹</param>
        private bool uncompress(string rarfilepath, string filepath)
        {
            try
            {
                if (!Directory.Exists(filepath))
                    Directory.CreateDirectory(filepath);

                RegistryKey rk;

                // Reads the WinRAR path from the default value of its App Paths key; if the key is
                // absent, rk is null and the catch returns false.
                rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe");

                string WinrarFullName = rk.GetValue("").ToString();

                rk.Close();

                WinrarFullName = WinrarFullName.Substring(1, WinrarFullName.Length - 7);

                // Passes the "X" command with the quoted archive path and destination folder to
                // the program found above.
                string Argument = " X \"" + rarfilepath + "\" \"" + filepath + "\"";

                ProcessStartInfo Info = new ProcessStartInfo();

                Info.FileName = WinrarFullName;
                Info.Arguments = Argument;
                Info.WindowStyle = ProcessWindowStyle.Hidden;
                // The process is started but not awaited, so true is returned while extraction may
                // still be running.
                using (Process myPro = new Process())
                {
                    myPro.StartInfo = Info;
                    myPro.Start();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 启动相应的应用程序
        /// </summary>
        private void StartApplication()
        {
            string fileName = Application.StartupPath + "\\" + _OperName + ".exe";
            // The form is closed first; the launch below still runs, and if the executable is
            // missing nothing is started.
            Close();
            if (File.Exists(fileName))
            {
                Process poss = new Process();
                poss.StartInfo = new ProcessStartInfo { FileName = fileName, WorkingDirectory = Application.StartupPath + "\\" };
                poss.Start();
            }
        }
    }
}

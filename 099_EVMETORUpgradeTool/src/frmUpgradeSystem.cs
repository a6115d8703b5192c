/*
 * Upgrades a site installation in place, from a window that shows progress and a running log.
 * Loading the form calls UpgradeSystem. A staged run only copies the store update folder. A full
 * run first checks and replaces the license service on a worker thread, then stops the running
 * helpers and services in BeforeUpgradeSystem. A second worker copies the web, helper, store and
 * takeout files and runs the SQL scripts for one site, and AfterUpgradedSystem restarts what was
 * stopped. The static isRestart map carries the record of stopped programs from the first phase to
 * the last, and worker threads write to controls directly.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using System.Management;
using System.Data.SqlClient;
using Microsoft.Win32;
namespace EVMETOR.UpgradeTool
{
    public partial class frmUpgradeSystem : Form
    {
        /// <summary>
        /// Keys are the tags of programs that BeforeUpgradeSystem found running and stopped:
        /// "automess", "MobilePos", "host", "takeout" and each Wct3Helper* folder name. Only
        /// ContainsKey is ever consulted, so the stored bool carries no meaning.
        /// AfterUpgradedSystem uses the keys to decide what to restart and which autostart entries
        /// and desktop shortcuts to write. Because the map is static, it lives as long as the
        /// process, not just one form instance.
        /// </summary>
        private  static Dictionary<string, bool> isRestart = new Dictionary<string, bool>();//判断哪些服务要执行的
        /// <summary>
        /// Created inside the license worker's completion handler. Its DoWork is UpgradeSingleSite
        /// and its completion is Bworker_RunWorkerCompleted, which starts the same worker again
        /// when a site comes back as Result.
        /// </summary>
        private  BackgroundWorker Bworker = null;//多站点升级的后台服务
        /// <summary>
        /// Holds the site handed to the last Bworker run. The completion handler reads it to look
        /// up the head-office web port that it opens in the browser.
        /// </summary>
        private SiteConfigInfo _currentSite = null;
        /// <summary>
        /// Set by a Cancel answer in any of BeforeUpgradeSystem's retry prompts. The license
        /// completion handler checks it right after that call and ends the run with a cancelled
        /// status instead of starting Bworker.
        /// </summary>
        private bool _upgradeCancelled = false;//用户在准备阶段取消了升级
        /// <summary>
        /// Names of zip entries that ZipFile_ExtractProgress has already reported. Each entry is
        /// logged and moves the bar only once, even when the progress event repeats for it.
        /// </summary>
        List<string> lstTemp = new List<string>();

        public frmUpgradeSystem()
        {
            // Turns off the cross-thread check for every control. This lets UpgradeSingleSite and
            // UnZipUpgradePackage_UpgradeLicense set progress bar values and label text from their
            // worker threads without the InvalidOperationException the check would raise. It is
            // set before InitializeComponent, so it is in force before any worker starts.
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        /// <summary>
        /// 升级前的准备工作
        /// </summary>
        private void BeforeUpgradeSystem()
        {
            lblTips.Text = "升级正在进行中，请稍候...";
            ReportStatus("处理状态: 正在准备...");
            // Passing false appends the text at the bottom of the log instead of putting it on
            // top, the way the default call does.
            ReportLogger("开始升级前准备...", false);
            // This method runs on the UI thread from the license worker's completion handler, so
            // the sleeps and message boxes below block the window. Show and Refresh paint it
            // first, so the status text is visible while the thread waits.
            Show();
            Refresh();

            // Head-office stage, run only when the web upgrade is selected and bsPath is set. Each
            // program is checked, stopped and recorded in isRestart. A failure drops into a
            // Retry/Cancel loop that repeats until the process is gone or the user cancels.
            if (Global.upgradeBS && !String.IsNullOrEmpty(Global.bsPath))
            {
                // 如果自动消息程序已经打开改为停止状态并进行关闭
                try
                {
                    // Looks for automess.exe under bsPath\AutoSendMessage. The key is added only
                    // when the program was running, so AfterUpgradedSystem restarts only programs
                    // that were actually up before the upgrade.
                    if (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, "AutoSendMessage"), "automess.exe"))
                    {
                        // The ContainsKey guard keeps Add from throwing when the static map still
                        // holds this key from an earlier pass in the same process.
                        if (!isRestart.ContainsKey("automess")) isRestart.Add("automess", true);
                        ReportLogger("停止短信服务程序...");
                        ProtectorUtil.Close(Path.Combine(Global.bsPath, "AutoSendMessage"), "automess.exe");
                        ReportLogger("停止短信服务程序已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("停止短信服务程序失败...");
                    ReportLogger(err.Message.ToString());
                    // The prompt repeats for as long as the process is still detected; once it is
                    // gone, Retry lets the upgrade go on. Cancel sets _upgradeCancelled and leaves
                    // BeforeUpgradeSystem at once, so every later stop step in this method is
                    // skipped.
                    do
                    {
                        if (System.Windows.Forms.MessageBox.Show("系统无法自动停止短信服务程序运行，请先手工退出后点“重试”!"
                            , "提醒", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            ReportLogger("用户取消升级");
                            _upgradeCancelled = true;
                            return;
                        }
                    }
                    while (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, "AutoSendMessage"), "automess.exe"));
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 10;
                lblProgressPercent.Text = "10%";

                // 如果总部移动POS服务已经打开改为停止状态并进行关闭
                try
                {
                    // Same stop-and-record pattern for the mobile POS manager under
                    // bsPath\MobilePos, kept under the key "MobilePos".
                    if (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, "MobilePos"), "JALVINO.MobilePOS.Manage.exe"))
                    {
                        if (!isRestart.ContainsKey("MobilePos")) isRestart.Add("MobilePos", true);
                        ReportLogger("停止总部移动POS服务...");
                        ProtectorUtil.Close(Path.Combine(Global.bsPath, "MobilePos"), "JALVINO.MobilePOS.Manage.exe");
                        ReportLogger("停止总部移动POS服务已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("停止总部移动POS服务失败...");
                    ReportLogger(err.Message.ToString());
                    do
                    {
                        if (System.Windows.Forms.MessageBox.Show("系统无法自动停止总部移动POS服务运行，请先手工退出后点“重试”!"
                            , "提醒", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            ReportLogger("用户取消升级");
                            _upgradeCancelled = true;
                            return;
                        }
                    }
                    while (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, "MobilePos"), "JALVINO.MobilePOS.Manage.exe"));
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 11;
                lblProgressPercent.Text = "11%";

                //3代客户端 可能有多个助手目录,目录名以 Wct3Helper 开头
                string[] wct3Helpers = Directory.GetDirectories(
                    Path.Combine(new[] { Global.bsPath }), "Wct3Helper*",
                    SearchOption.TopDirectoryOnly);

                // 如果微餐3助手已经打开改为停止状态并进行关闭
                foreach (string rootPath in wct3Helpers)
                {
                    // Each top-level bsPath folder whose name starts with Wct3Helper holds its own
                    // client. The folder name, such as "Wct3Helper" or "Wct3Helper2", is the
                    // isRestart key, so every copy is tracked on its own. When bsPath is absolute,
                    // GetDirectories returns rooted paths, and Path.Combine(Global.bsPath,
                    // rootPath) gives rootPath unchanged.
                    var targetConnName = Path.GetFileName(rootPath);
                    try
                    {
                        if (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe"))
                        {
                            if (!isRestart.ContainsKey(targetConnName)) isRestart.Add(targetConnName, true);
                            ReportLogger($"停止总部微餐厅3助手{targetConnName}...");
                            // Detection checks only the client exe, but the stop closes the
                            // protector exe first and the client exe after it, in that folder.
                            ProtectorUtil.Close(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.Protector.exe");
                            ProtectorUtil.Close(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe");
                            ReportLogger($"停止总部微餐厅3助手{targetConnName}已成功...");
                        }
                    }
                    catch (Exception err)
                    {
                        ReportLogger($"停止总部微餐厅3助手{targetConnName}失败...");
                        ReportLogger(err.Message.ToString());
                        do
                        {
                            if (System.Windows.Forms.MessageBox.Show($"系统无法自动停止总部微餐厅3助手{targetConnName}运行，请先手工退出后点“重试”!"
                                , "提醒", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                ReportLogger("用户取消升级");
                                _upgradeCancelled = true;
                                return;
                            }
                        }
                        while (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe"));
                        ReportLogger("尝试继续进行升级...");
                    }
                }
                progressBar1.Value = 13;
                lblProgressPercent.Text = "13%";

                progressBar1.Value = 15;
                lblProgressPercent.Text = "15%";
            }

            // Store stage. It finds the Windows service that hosts the store program under
            // clientPath, stops it together with its protector process and the database-named
            // mobile web service, then waits five seconds before the takeout stage.
            if (Global.upgradeClient && !String.IsNullOrEmpty(Global.clientPath))
            {
                #region 门店的服务查找
                try
                {
                    //此处默认是BranchService,而如果是非默认的BranchService, 则
                    //需要到进行下面的检测,如果没有存在,则进行检索.
                    Global.BranchServiceName = Global.DbName;
                    // The service name starts as the database name. The search below replaces it
                    // only when no running service has that name. AfterUpgradedSystem later asks
                    // whatever name ends up here to start.
                    ProtectorUtil.Log("准备停止门店服务：" + Global.BranchServiceName);

                    //默认的门店服务未运行时,按门店程序路径检索门店服务
                    if (!checkServiceRun(Global.BranchServiceName))
                    {
                        ReportLogger(string.Format("门店服务{0}不存在,进行检索处理:{1}", Global.BranchServiceName, Global.clientPath));//系统中无默认的门店服务,需要通过路径查找

                        string servicesName = string.Empty;
                        try
                        {
                            // Scans every installed service and keeps those whose lower-cased name
                            // starts with "hsk9_". For each one it reads the command line from the
                            // WMI Win32_Service PathName property and compares the executable with
                            // the store host exe under clientPath.
                            ServiceController[] services = ServiceController.GetServices();
                            foreach (ServiceController scTemp in services)
                            {
                                if (!scTemp.ServiceName.ToLower().StartsWith("hsk9_"))//门点服务一定是以 hsk9_ 开头的
                                {
                                    continue;
                                }
                                using (ManagementObject mgmt = new ManagementObject("Win32_Service.Name='" + scTemp.ServiceName + "'"))
                                {
                                    mgmt.Get();
                                    string strPath = mgmt["PathName"].ToString();

                                    // Takes the text up to the end of ".exe", without quotes, as
                                    // the executable path, so "C:\Host\EVMETOR.Host.exe -s" gives
                                    // "C:\Host\EVMETOR.Host.exe". Without ".exe" the text up to
                                    // the first space is used.
                                    int exeIdx = strPath.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                                    string realPath = exeIdx >= 0 ? strPath.Substring(0, exeIdx + 4).Trim('"') : strPath.Split(' ')[0];

                                    if (File.Exists(realPath))
                                    {
                                        // Both paths go through FileInfo.FullName, so relative
                                        // segments are resolved. The comparison itself is an
                                        // ordinal, case-sensitive string test, so paths that
                                        // differ only in letter case do not match.
                                        string serverBranchPath = new FileInfo(realPath).FullName;
                                        string dirPath = new FileInfo(Path.Combine(Global.clientPath, "EVMETOR.Host.exe")).FullName;
                                        //"门店路径与服务器上的门店服务的路径 进行匹配
                                        if (serverBranchPath == dirPath)
                                        {
                                            servicesName = scTemp.ServiceName;
                                            break;//因为已经找到了门店的服务名称, 不再进行循环遍历所有的服务
                                        }
                                    }
                                }
                            }
                            // A match replaces the default service name. Without a match, the
                            // store host and protector processes are closed directly and
                            // BranchServiceName stays as the database name.
                            if (!string.IsNullOrEmpty(servicesName))
                            {
                                Global.BranchServiceName = servicesName;
                                ReportLogger(string.Format("找到门店服务:{0}", Global.BranchServiceName));
                            }
                            else
                            {
                                //遍历了所有的HSK服务仍未找到门店的服务,直接强制结束门店进程
                                ReportLogger(string.Format("未找到门店服务:{0}", Global.clientPath));
                                ProtectorUtil.Close(Global.clientPath, "EVMETOR.Host.exe");
                                ProtectorUtil.Close(Global.clientPath, "EVMETOR.Host.Protector.exe");
                                ReportLogger(string.Format("直接强制结束进程:{0}", Global.clientPath));   //强制结束进程
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors during the scan are only logged. The method goes on to test
                            // the service name it holds, which is still the default if the scan
                            // failed early.
                            ReportLogger(string.Format("进行检索门店服务出错:{0}", ex.ToString()));
                        }
                    }

                    // Any state other than Stopped counts as running (see checkServiceRun). In
                    // that case "host" is recorded, the protector process is closed, and stop
                    // requests go to the store service and the database-named companion service.
                    // StopService returns without waiting for the Stopped state; the five-second
                    // sleep after this region follows the requests.
                    if (checkServiceRun(Global.BranchServiceName))
                    {
                        if (!isRestart.ContainsKey("host")) isRestart.Add("host", true);
                        ReportLogger("停止门店服务...");
                        ProtectorUtil.Close(Global.clientPath, "EVMETOR.Host.Protector.exe");
                        StopService(Global.BranchServiceName);
                        try
                        {
                            // This companion service is named from the database, so DbName "shop1"
                            // gives "shop1_EvmeTor.MobileWeb_Service". It is not restarted in
                            // AfterUpgradedSystem.
                            StopService($"{Global.DbName}_EvmeTor.MobileWeb_Service");
                        }
                        catch
                        { }
                        ReportLogger("停止门店服务已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("停止门店服务失败...");
                    ReportLogger(err.Message.ToString());
                    // This retry loop tests the host process by its lower-cased exe name under
                    // clientPath. Cancel ends BeforeUpgradeSystem the same way as in the
                    // head-office stage.
                    do
                    {
                        if (System.Windows.Forms.MessageBox.Show("系统无法自动停止门店服务运行，请先手工退出后点“重试”!"
                             , "提醒", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            ReportLogger("用户取消升级");
                            _upgradeCancelled = true;
                            return;
                        }
                    }
                    while (ProtectorUtil.IsCurruntExeBeOpened(Global.clientPath, "evmetor.host.exe"));
                    ReportLogger("尝试继续进行升级...");
                }
                #endregion

                Thread.Sleep(5000);
                progressBar1.Value = 18;
                lblProgressPercent.Text = "18%";
            }
            // Takeout stage: stops the takeout helper under takeoutPath and records it as
            // "takeout", with the same retry handling. Its progress value of 16 is set after the
            // store stage's 18, so the bar steps back when both stages run.
            if (Global.upgradeTakeout && !String.IsNullOrEmpty(Global.takeoutPath))
            {
                // 如果外卖助手已经打开改为停止状态并进行关闭
                try
                {
                    if (ProtectorUtil.IsCurruntExeBeOpened(Global.takeoutPath, "EVMETOR.ConfigAction.exe"))
                    {
                        if (!isRestart.ContainsKey("takeout")) isRestart.Add("takeout", true);
                        ReportLogger("停止外卖助手服务...");
                        ProtectorUtil.Close(Global.takeoutPath, "EVMETOR.ConfigAction.exe");
                        ReportLogger("停止外卖助手服务已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("停止外卖助手服务失败...");
                    ReportLogger(err.Message.ToString());
                    do
                    {
                        if (System.Windows.Forms.MessageBox.Show("系统无法自动停止外卖助手服务运行，请先手工退出后点“重试”!"
                                , "提醒", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            ReportLogger("用户取消升级");
                            _upgradeCancelled = true;
                            return;
                        }
                    }
                    while (ProtectorUtil.IsCurruntExeBeOpened(Global.takeoutPath, "EVMETOR.ConfigAction.exe"));
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 16;
                lblProgressPercent.Text = "16%";
            }

            //全部都关闭后,等待3秒以上再进行复制文件!防止出错!
            Thread.Sleep(3000);
        }
        /// <summary>
        /// 升级后的善后工作
        /// </summary>
        private void AfterUpgradedSystem()
        {
            // Runs on the UI thread from Bworker's completion handler after a site worker that was
            // not cancelled. It restarts each program whose tag is in isRestart and restarts IIS
            // if a site run stopped it. When the store stage is on, it asks the store service to
            // start. It then writes autostart entries and shortcuts, stores the install location,
            // and enables the close button. The Wct3Helper* folders are listed again here, so a
            // folder new since the stop phase is restarted only if its name is already a key.
            string[] wct3Helpers = Directory.GetDirectories(
                    Path.Combine(new[] { Global.bsPath }), "Wct3Helper*",
                    SearchOption.TopDirectoryOnly);

            // 如果升级时关闭相关程序,恢复进程
            if (Global.upgradeBS && !String.IsNullOrEmpty(Global.bsPath))
            {
                // 如果升级前关闭了短信服务程序,则重新启动
                try
                {
                    // Each start failure shows a message box asking for a manual start and then
                    // moves on to the next program. None of these failures stops the later
                    // finishing steps.
                    if (isRestart.ContainsKey("automess"))
                    {
                        ReportLogger("启动短信服务程序...");
                        ProtectorUtil.Run(Path.Combine(Global.bsPath, "AutoSendMessage"), "automess.exe");
                        ReportLogger("启动短信服务程序已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("系统无法自动启动短信服务程序运行，请手工启动...");
                    ReportLogger(err.Message.ToString());
                    MessageBox.Show("系统无法自动启动短信服务程序运行，请手工启动!");
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 85;
                lblProgressPercent.Text = "85%";

                // 如果升级前关闭了总部移动POS服务,则重新启动
                try
                {
                    if (isRestart.ContainsKey("MobilePos"))
                    {
                        ReportLogger("启动总部移动POS服务...");
                        ProtectorUtil.Run(Path.Combine(Global.bsPath, "MobilePos"), "JALVINO.MobilePOS.Manage.exe");
                        ReportLogger("启动总部移动POS服务已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("启动总部移动POS服务失败...");
                    ReportLogger(err.Message.ToString());
                    MessageBox.Show("系统无法自动启动总部移动POS服务运行，请手工启动!");
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 87;
                lblProgressPercent.Text = "87%";

                // 如果升级前关闭了微餐3助手,则重新启动
                foreach (var rootPath in wct3Helpers)
                {
                    var userPath = Path.GetFileName(rootPath);
                    try
                    {
                        if (isRestart.ContainsKey(userPath))
                        {
                            ReportLogger($"启动总部微餐厅3助手{userPath}...");
                            // Only the client exe is started in each recorded helper folder; its
                            // protector is not.
                            ProtectorUtil.Run(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe");
                            ReportLogger($"启动总部微餐厅3助手{userPath}已成功...");
                        }
                    }
                    catch (Exception err)
                    {
                        ReportLogger($"启动总部微餐厅3助手{userPath}失败...");
                        ReportLogger(err.Message.ToString());
                        MessageBox.Show($"系统无法自动启动总部微餐厅3助手{userPath}运行，请手工启动”!");
                        ReportLogger("尝试继续进行升级...");
                    }
                }
                progressBar1.Value = 90;
                lblProgressPercent.Text = "90%";

                // 如果IIS停止了则启动IIS
                if (Global.IISStoped)
                {
                    // UpgradeSingleSite sets Global.IISStoped when the user chose to stop all of
                    // IIS because no application pool was found. IIS is started again only inside
                    // the head-office stage.
                    RestartIIS();
                }
            }

            if (Global.upgradeClient && !String.IsNullOrEmpty(Global.clientPath))
            {
                try
                {
                    ReportLogger("启动门店服务...");
                    // Unlike the other programs, this start does not check the "host" key.
                    // Whenever the store stage is on, RunService is asked to start
                    // BranchServiceName, which has no effect unless that service is in the Stopped
                    // state.
                    var strServiceName = Global.BranchServiceName;
                    RunService(strServiceName);  //启动门店服务
                    ReportLogger("启动门店服务已成功..." + strServiceName);
                }
                catch (Exception err)
                {
                    ReportLogger("启动门店服务失败...");
                    ReportLogger(err.Message.ToString());
                    MessageBox.Show("系统无法自动启动门店服务运行，请手工启动!");
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 96;
                lblProgressPercent.Text = "96%";
            }
            if (Global.upgradeTakeout && !String.IsNullOrEmpty(Global.takeoutPath))
            {
                // 如果升级前关闭了外卖助手,则重新启动
                try
                {
                    if (isRestart.ContainsKey("takeout"))
                    {
                        ReportLogger("启动外卖助手服务...");
                        ProtectorUtil.Run(Global.takeoutPath, "EVMETOR.ConfigAction.exe");
                        ReportLogger("启动外卖助手服务已成功...");
                    }
                }
                catch (Exception err)
                {
                    ReportLogger("启动外卖助手服务失败...");
                    ReportLogger(err.Message.ToString());
                    MessageBox.Show("系统无法自动启动外卖助手服务运行，请手工启动!");
                    ReportLogger("尝试继续进行升级...");
                }
                progressBar1.Value = 94;
                lblProgressPercent.Text = "94%";
            }
            try
            {
                // Opens, or creates, the machine-wide Run key that Windows reads at logon to start
                // programs. Writing under HKEY_LOCAL_MACHINE needs administrator rights. Any
                // failure in this block is swallowed, which also skips every entry and shortcut
                // after the one that failed.
                RegistryKey HKLM = Registry.LocalMachine;
                RegistryKey Run = HKLM.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");

                // Entry names end in the database name, so installs for different databases on one
                // machine keep separate entries; DbName "shop1" gives "automess_shop1". SetValue
                // overwrites an existing value with the same name. Despite its name,
                // CreateAutoMessageShortCut is used for every program below.
                if (isRestart.ContainsKey("automess"))
                {
                    // 将程序，写入注册表启动项
                    Run.SetValue("automess_" + Global.DbName, Path.Combine(Global.bsPath, "AutoSendMessage", "automess.exe"));
                    ReportLogger("添加开机启动短信助手成功...");
                    //在桌面创建快捷方式
                    CreateAutoMessageShortCut(Path.Combine(Global.bsPath, "AutoSendMessage", "automess.exe"), "汇食客短信助手_" + Global.DbName);
                    ReportLogger("添加短信助手快捷方式成功...");
                }
                if (isRestart.ContainsKey("MobilePos"))
                {
                    // 将程序，写入注册表启动项
                    Run.SetValue("MobilePOS_" + Global.DbName, Path.Combine(Global.bsPath, "MobilePos", "JALVINO.MobilePOS.Manage.exe"));
                    ReportLogger("添加开机启动总部移动POS助手成功...");
                    //在桌面创建快捷方式
                    CreateAutoMessageShortCut(Path.Combine(Global.bsPath, "MobilePos", "JALVINO.MobilePOS.Manage.exe"), "汇食客总部移动POS服务_" + Global.DbName);
                    ReportLogger("添加总部移动POS助手快捷方式成功...");
                }
                //3代客户端

                foreach (var rootPath in wct3Helpers)
                {
                    var userPath = Path.GetFileName(rootPath);
                    if (isRestart.ContainsKey(userPath))
                    {
                        // 将程序，写入注册表启动项
                        var entrySuffix = userPath.Equals("Wct3Helper", StringComparison.OrdinalIgnoreCase) ? "" : "_" + userPath;
                        // The default folder "Wct3Helper" (compared in any case) gets no suffix.
                        // With DbName "shop1" it yields "wct3Helper_shop1", while a folder
                        // "Wct3Helper2" yields "wct3Helper_shop1_Wct3Helper2". The shortcut name
                        // takes the same suffix.
                        Run.SetValue("wct3Helper_" + Global.DbName + entrySuffix, Path.Combine(Global.bsPath, rootPath, "JalviNo.Dinner.WCT3.Client.exe"));
                        ReportLogger("添加开机启动总部微餐厅3助手成功...");
                        //在桌面创建快捷方式
                        CreateAutoMessageShortCut(Path.Combine(Global.bsPath, rootPath, "JalviNo.Dinner.WCT3.Client.exe"), "汇食客微餐厅3助手_" + Global.DbName + entrySuffix);
                        ReportLogger("添加总部微餐厅3助手快捷方式成功...");
                    }

                }


                if (isRestart.ContainsKey("takeout"))
                {
                    // 将程序，写入注册表自启动项
                    Run.SetValue("takeout_" + Global.DbName, Path.Combine(Global.takeoutPath, "EVMETOR.ConfigAction.exe"));
                    ReportLogger("添加开机启动外卖助手成功...");
                    //在桌面创建快捷方式
                    CreateAutoMessageShortCut(Path.Combine(Global.takeoutPath, "EVMETOR.ConfigAction.exe"), "汇食客外卖助手_" + Global.DbName);
                    ReportLogger("添加外卖助手快捷方式成功...");
                }
                HKLM.Close();
                Run.Close();
            }
            catch (Exception)
            { }
            // The bar reaches 100% before the install-location write and the final message box;
            // progressBar1.Refresh further down repaints it.
            progressBar1.Value = 100;
            lblProgressPercent.Text = "100%";
            #region  升级完成后将安装目录写注册表中
            try
            {

                // Takes the first configured site whose databaseName equals DbName (ordinal,
                // case-sensitive) and writes bsPath as InstallLocation under that site's regPath.
                // Nothing is written when no site matches, and any failure is ignored.
                IEnumerable<SiteConfigInfo> tmpList = Global.sitesConfig.Where(e => e.databaseName.Equals(Global.DbName));
                if (tmpList != null && tmpList.ToList().Count > 0)
                {
                    SiteConfigInfo keyInfo = tmpList.ToList()[0];
                    SIRegHelper.SetRegistryKey(keyInfo.regPath, "InstallLocation", Global.bsPath);
                }
            }
            catch
            {

            }
            #endregion
            progressBar1.Refresh();
            lblCompleted.Text = "升级完成";
            ReportStatus("升级完成！");
            ReportLogger("升级完成!");
            // StrContants.CURRENT_V is the same version string that frmUpgradeSystem_Load puts in
            // the window title.
            MessageBox.Show("升级完成,当前系统版本为:" + StrContants.CURRENT_V);

            lblTips.Visible = false;
            // Enabling the button also activates the Escape and Enter handlers, because both test
            // btnCompleted.Enabled.
            btnCompleted.Enabled = true;
            btnCompleted.Focus();
        }


        /// <summary>
        /// DoWork handler that unpacks the main package. The path is the MainBusinessSystemZipFile
        /// setting plus ".zip" under the startup folder, so "pkg" gives &lt;startup&gt;\pkg.zip,
        /// extracted into &lt;startup&gt;\pkg. Entry names are decoded as GB2312, and existing
        /// files are overwritten without prompting. Errors are shown in the status label, a message
        /// box and the log, and the worker ends without setting Cancel.
        /// </summary>
        private void UnZipUpgradePackage(object sender, DoWorkEventArgs e)
        {

            try
            {
                var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString()) + ".zip";

                var dir = Path.Combine(Path.GetDirectoryName(zipFileName), Path.GetFileNameWithoutExtension(zipFileName));
                //清理上次临时解压文件
                if (Directory.Exists(dir))
                {
                    // The old extraction folder is deleted first, so files dropped from the new
                    // package do not remain. ClearPOSTemp only logs a failed delete, and
                    // extraction then writes over whatever is left.
                    ClearPOSTemp(dir);
                }
                //重新解压文件
                if (File.Exists(zipFileName))
                {
                    ReportStatus("处理状态: 正在提取升级文件...");
                    ReportLogger(string.Format("提取{0}程序文件...", ConfigurationManager.AppSettings["ProductName"].ToString()));

                    using (ZipFile zip = ZipFile.Read(zipFileName, new ReadOptions { Encoding = Encoding.GetEncoding("gb2312") }))
                    {
                        //添加读取进度事件
                        zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(ZipFile_ExtractProgress);
                        //解压文件
                        zip.ExtractAll(dir, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
            catch (Exception err)
            {
                ReportStatus("解压升级包失败，异常原因：" + err.Message);
                MessageBox.Show("解压升级包失败，异常原因：" + err.Message);
                ReportLogger("解压升级包失败，异常原因：" + err.Message);
            }
        }

        /// <summary>
        /// 解压缩升级包并对License 文件进行判断，如果版本高于服务器上的License服务版本，需要替换并重启许可服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnZipUpgradePackage_UpgradeLicense(object sender, DoWorkEventArgs e)
        {
            //分离部署暂时不用升级许可服务
            if (Global.IsUpdateFLBS && !Global.IsUpdateXK)
            {
                // In a separated deployment with the license option off, the whole license step is
                // skipped. e.Cancel stays false, so the completion handler goes straight on to the
                // upgrade.
                ReportLogger("当前分离部署,不进行许可服务升级,跳过...");
            }
            else
            {
                // Package paths in this handler have no ".zip" suffix: with the setting "pkg",
                // license files are read from <startup>\pkg\license. GetFileNameWithoutExtension
                // also drops any dot suffix of the setting, so "pkg.v2" also points at
                // <startup>\pkg\license.
                var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString());

                var properties = Path.Combine(Path.GetDirectoryName(zipFileName), Path.GetFileNameWithoutExtension(zipFileName), "license");

                //目标路径默认为 根路径 + "Program Files\\evmetor\\LicenseServer"
                var targetPath = Path.Combine(StrContants.SYSTEM_ROOT, Environment.Is64BitOperatingSystem ? "Program Files (x86)\\evmetor\\LicenseServer" : "Program Files\\evmetor\\LicenseServer");
                // The installed license server lives under SYSTEM_ROOT, in Program Files (x86) on
                // 64-bit Windows and in Program Files otherwise. checkIsLicenseNeedUpdate returns
                // false when either folder or either LicenseService.exe is missing, which skips
                // the replacement.
                bool IsNeedUpgrade = checkIsLicenseNeedUpdate(targetPath, properties);
                progressBar1.Value = 5;
                lblProgressPercent.Text = "5%";
                if (IsNeedUpgrade)
                {
                    // Declining sets e.Cancel. In the completion handler, this only shows a
                    // license status message; the upgrade then proceeds as normal.
                    var dialogResult = MessageBox.Show("检测到许可服务有新版本，升级许可服务过程中将会影响本服务器上所有客户的许可服务访问，点击【确定】将继续执行升级操作，点击【取消】将跳过本次许可服务更新？", "警告", MessageBoxButtons.OKCancel);
                    if (dialogResult != DialogResult.OK)
                    {
                        e.Cancel = true;
                        ReportLogger("将跳过本次许可服务更新...");
                        return;
                    }
                    else
                    {
                        //停止许可服务
                        ReportLogger("停止许可服务...");

                        try
                        {
                            // Sends a stop request to the license Windows service, closes the
                            // configuration tool, then waits one second. Stop errors are logged
                            // and the replacement continues.
                            StopService("EVMETORLicenseService");
                            ProtectorUtil.Close(Path.Combine(targetPath, "ServiceConfig.exe"), "ServiceConfig");
                            Thread.Sleep(1000);
                            ReportLogger("停止许可服务已成功");
                        }
                        catch (Exception err)
                        {
                            ReportLogger("停止许可服务失败...");
                            ReportLogger(err.Message.ToString());
                            ReportLogger("尝试继续进行升级...");
                        }
                        progressBar1.Value = 6;
                        lblProgressPercent.Text = "6%";
                        Process[] MyProcess;
                        MyProcess = Process.GetProcesses();
                        try
                        {
                            // Kills every process on the machine named ServiceConfig (process
                            // names carry no .exe). The try wraps the whole loop, so an exception
                            // from one Kill leaves any later matches running.
                            for (int i = 0; i <= MyProcess.Length - 1; i++)
                            {
                                if (MyProcess[i].ProcessName == "ServiceConfig")
                                {
                                    MyProcess[i].Kill();
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                        Thread.Sleep(5000);//许可服务关闭需要时间，等待关闭完成，防止后续复制文件失败
                        //复制文件
                        var files = Directory.GetFiles(properties);
                        // Copies each top-level file of the package's license folder over the
                        // installed copy; subfolders are not copied. LicenseService.exe.xml
                        // (compared upper-cased) is skipped, so the installed copy of that file is
                        // kept.
                        foreach (var file in files)
                        {
                            try
                            {
                                var fileName = file.Substring(file.LastIndexOf('\\') + 1);
                                if (fileName.ToUpper().Equals("LICENSESERVICE.EXE.XML"))
                                {
                                    continue;
                                }
                                ReportLogger("复制文件" + file + "到" + fileName + "...");
                                File.Copy(file, Path.Combine(targetPath, fileName), true);
                            }
                            catch (Exception err)
                            {
                                ReportLogger("复制文件失败，请关闭许可服务界面后重新执行升级...\r\n" + err.Message);
                                // A failed copy sets e.Cancel, but the loop goes on with the
                                // remaining files, and the shortcut refresh and service start
                                // below still run.
                                e.Cancel = true;
                            }
                        }
                        progressBar1.Value = 8;
                        lblProgressPercent.Text = "8%";

                        // LicenseServerShortCut only rebuilds a desktop shortcut that already
                        // exists; on a machine without one, it creates nothing.
                        LicenseServerShortCut(targetPath);
                        ReportLogger("许可服务升级完成...");

                        ReportLogger("启动许可服务...");
                        try
                        {
                            // RunService starts the service only from the Stopped state, so a
                            // service still finishing its earlier stop request is left as it is.
                            // Errors are only logged.
                            RunService("EVMETORLicenseService");
                            ReportLogger("启动许可服务已成功...");
                        }
                        catch (Exception err)
                        {
                            ReportLogger("启动许可服务失败...");
                            ReportLogger(err.Message.ToString());
                        }
                        progressBar1.Value = 9;
                        lblProgressPercent.Text = "9%";
                    }

                }
            }

        }

        /// <summary>
        /// 升级过程中对每个站点进行初始化数据和文件的替换
        /// </summary>
        private void UpgradeSystem()
        {
            try
            {
                // upgrageStep 1 selects the staged run, which only copies the store update folder.
                // Any other value runs the license check on a worker; its completion handler, on
                // the UI thread, then runs the stop phase and starts the per-site worker. Only the
                // worker start happens inline, so this method returns while the license step is
                // still running.
                if (Global.upgrageStep != 1)
                {
                    //调用Backgroundworker 对license 进行压缩包解压前的判断，是否需要对license 替换，替换时需要关闭许可服务界面并重启许可服务，需要这个操作过程中
                    //告知用户是否继续升级不影响即可
                    BackgroundWorker BgClearPOSWorker = new BackgroundWorker();
                    BgClearPOSWorker.DoWork += new DoWorkEventHandler(UnZipUpgradePackage_UpgradeLicense);
                    // This handler runs on the UI thread, because the worker was started from the
                    // Load event. It carries on whether or not the license step was cancelled.
                    BgClearPOSWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object sender, RunWorkerCompletedEventArgs ex) =>
                    {
                        if (ex.Cancelled)
                        {
                            progressBar1.Refresh();
                            ReportStatus("许可服务更新失败！本次升级将会继续");
                        }
                        // A separated deployment without the web option ends here. Nothing is
                        // stopped, copied or run against a database, and the form is put into its
                        // finished state.
                        if (Global.IsUpdateFLBS && !Global.IsUpdateWeb)
                        {
                            ReportLogger("当前分离部署,不进行总部升级,跳过...");
                            ReportLogger("升级包更新成功...");
                            ReportStatus("处理状态: 升级包更新成功...");
                            progressBar1.Refresh();
                            progressBar1.Value = 100;
                            lblProgressPercent.Text = "100%";
                            lblCompleted.Text = "升级完成";
                            ReportStatus("升级完成！");
                            ReportLogger("升级完成!");

                            lblTips.Visible = false;
                            btnCompleted.Enabled = true;
                            btnCompleted.Focus();
                            MessageBox.Show("升级完成");
                        }
                        else
                        {
                            BeforeUpgradeSystem();
                            if (_upgradeCancelled)
                            {
                                lblCompleted.Text = "升级已取消";
                                ReportStatus("升级已取消！");
                                lblTips.Visible = false;
                                btnCompleted.Enabled = true;
                                btnCompleted.Focus();
                                return;
                            }
                            // A new Bworker is built every time this handler runs. It is handed
                            // the first configured site that is enabled for upgrade and not yet
                            // finished; with no such site, the handler returns after
                            // BeforeUpgradeSystem has already run.
                            Bworker = new BackgroundWorker();
                            Bworker.DoWork += new DoWorkEventHandler(UpgradeSingleSite);
                            Bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bworker_RunWorkerCompleted);
                            var enumIsUpgradeEnableAndNoUpgrade = Global.sitesConfig.Where(e => e.upgradeEnable && !e.finishedUpgrade);
                            if (enumIsUpgradeEnableAndNoUpgrade == null || enumIsUpgradeEnableAndNoUpgrade.Count() < 1)
                                return;
                            var currentSite = enumIsUpgradeEnableAndNoUpgrade.First();
                            /***********Ⅰ.记录当前升级的站点，完成回调时用于查找总部网站端口 *******************/
                            _currentSite = currentSite;
                            /***********Ⅱ.启动后台线程开始           *************-----------*****************/
                            Bworker.RunWorkerAsync(currentSite);
                        }
                    });
                    /**************Ⅲ.准备工作：启动后台线程准备更改License *********-----------*****************/
                    BgClearPOSWorker.RunWorkerAsync();
                }
                else
                {
                    // Staged run: copies <startup>\<MainBusinessSystemZipFile>\host\Update into
                    // clientPath\Update. If CopyDir returns false because the user cancelled after
                    // a copy error, the method leaves before any completion message.
                    var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString());
                    var updateZipFilePath = Path.Combine(zipFileName, "host", "Update");
                    var clientUpdatePath = Path.Combine(Global.clientPath, "Update");

                    if (Directory.Exists(updateZipFilePath))
                    {
                        ReportLogger("正在执行门店升级包...");
                        ReportStatus("处理状态: 正在执行门店升级包...");
                        progressBar1.Value = 10;
                        lblProgressPercent.Text = "10%";

                        if (!CopyDir(updateZipFilePath, clientUpdatePath))
                            return;

                        progressBar1.Value = 80;
                        lblProgressPercent.Text = "80%";
                        ReportLogger("门店升级包执行成功...");
                        ReportStatus("处理状态: 门店升级包执行成功...");
                        ReportLogger("分步升级第一步执行成功，正在清理临时目录...");
                        ReportStatus("处理状态: 分步升级第一步执行成功，正在清理临时目录...");
                        progressBar1.Value = 90;
                        lblProgressPercent.Text = "90%";
                        ReportLogger("分步升级第一步执行成功，临时目录清理完成...");
                        ReportStatus("处理状态: 分步升级第一步执行成功，临时目录清理完成...");

                        progressBar1.Refresh();
                        progressBar1.Value = 100;
                        lblProgressPercent.Text = "100%";
                        lblCompleted.Text = "升级完成";
                        ReportStatus("升级完成！");
                        ReportLogger("升级完成!");

                        lblTips.Visible = false;
                        btnCompleted.Enabled = true;
                        btnCompleted.Focus();
                    }
                    else
                    {
                        ReportLogger(string.Format("门店升级包{0}不存在，分步升级执行失败！", updateZipFilePath));
                        MessageBox.Show("门店升级包路径不存在，分步升级执行失败！");
                        lblTips.Visible = false;
                        btnCompleted.Enabled = true;
                        btnCompleted.Focus();
                    }
                }
            }
            catch (Exception err)
            {
                // Only exceptions raised while setting up either path land here. Errors raised
                // later inside the workers or their completion handlers are not caught by this
                // block.
                MessageBox.Show("升级失败,失败原因:" + err.Message, "提示:[激活窗体后,按Ctrl+c即可复制该信息到剪贴板.]");
            }

        }

        /// <summary>
        /// 后台处理后，显示完成情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Bworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true only when UpgradeSingleSite set e.Cancel, which it does after a
            // copy failure or a general failure. Early returns from that method, such as declining
            // the IIS prompt or cancelling a copy prompt, arrive here as not cancelled.
            if (e.Cancelled == true)
            {
                #region 升级程序完成的友好提示
                progressBar1.Value = 100;
                progressBar1.Refresh();
                lblCompleted.Text = "升级失败,请重试";
                ReportStatus("升级失败！");
                ReportLogger("升级失败!");
                MessageBox.Show("升级失败");

                lblTips.Visible = false;
                btnCompleted.Enabled = true;
                btnCompleted.Focus();
                #endregion
            }
            else
            {
                // UpgradeSingleSite never assigns e.Result, so Result is null and this path calls
                // AfterUpgradedSystem. A non-null site would instead be announced, and the same
                // Bworker would run again with that site.
                var currentSite = e.Result as SiteConfigInfo;
                #region 完成阶段
                if (currentSite == null)
                {
                    AfterUpgradedSystem();
                }
                else
                {
                    if (currentSite.custName == "")
                    {
                        ReportStatus($"升级完成！");
                        MessageBox.Show($"升级完成");
                    }
                    else
                    {
                        ReportStatus($"客户{currentSite.custName}升级完成！");
                        MessageBox.Show($"客户{currentSite.custName}升级完成！");
                    }
                    Bworker.RunWorkerAsync(currentSite);
                }
                #endregion

                #region 显示完成升级界面
                //显示完成升级界面
                if (Global.upgradeBS && !String.IsNullOrEmpty(Global.bsPath))
                {
                    // For the head-office stage, the web port of _currentSite is looked up. The
                    // site root and its ServerAPI path on localhost are then opened with the
                    // default browser; an empty port skips both.
                    string port = Global.GetWebPort(_currentSite);
                    if (port != "")
                    {
                        string url = String.Format("http://localhost:{0}", port);
                        ProtectorUtil.Log("找到总部网站：" + url);
                        Process.Start(url);
                        url = String.Format("http://localhost:{0}/ServerAPI", port);
                        Process.Start(url);
                    }
                }
                #endregion
            }
        }

        /***********Bworker后台线程方法：具体站点升级逻辑，参数为站点配置信息 SiteConfigInfo*/
        void UpgradeSingleSite(object sender, DoWorkEventArgs e)
        {
            // Worker body for one site. In order, it stops the site's IIS application pool (or all
            // of IIS), copies web files into bsPath, copies helper files into every Wct3Helper*
            // folder, and restarts the pool. It then stops the store service and copies host
            // files, stops the takeout helper and copies its files, and finally runs the SQL
            // scripts, patches the config files and refreshes the store update folder. A failed
            // copy sets e.Cancel; a cancel chosen by the user returns without it.
            try
            {
                /*************Ⅰ.接收站点配置信息 */
                var site = (SiteConfigInfo)e.Argument;
                // Package root is <startup>\<MainBusinessSystemZipFile> without ".zip". Its web,
                // host and takeout subfolders feed the stages below.
                var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString());
                //停止应用程序池
                if (Global.upgradeBS && !String.IsNullOrEmpty(Global.bsPath))
                {
                    string poolName = String.Empty;
                    string _result = String.Empty;
                    ReportLogger("开始检查应用程序池..." + site.databaseName);
                    // The pool is looked up first by the site's database name and, if nothing is
                    // found, by the store service name. _result carries the lookup's message,
                    // which the prompt below shows when it is not empty.
                    poolName = Global.GetAppPoolName(site.databaseName, site.databaseName, site.strInstallPath, ref _result);
                    ReportStatus($"查找应用程序池:{site.databaseName} {poolName} {_result}");
                    if (poolName == "")
                    {
                        //按当前系统的本地服务名查找
                        poolName = Global.GetAppPoolName(Global.BranchServiceName, site.databaseName, site.strInstallPath, ref _result);
                        ReportStatus($"再次查找应用程序池:{Global.BranchServiceName} {poolName}");
                    }
                    if (String.IsNullOrEmpty(poolName))
                    {
                        // When no pool is found, the user can stop all of IIS (w3svc) for this
                        // site or skip the site. IISStoped keeps IIS from being stopped twice
                        // across sites and tells AfterUpgradedSystem to start it again. Cancel
                        // returns without setting e.Cancel, so the completion handler still runs
                        // the finishing steps.
                        if (!Global.IISStoped)
                        {
                            //找不到想要升级的应用程序池则尝试停止IIS升级，与客户沟通后得出结论
                            if (!string.IsNullOrEmpty(_result))
                            {
                                DialogResult rlt = System.Windows.Forms.MessageBox.Show(_result + "[查找目标池:" + site.databaseName + "],\r\n点击【确定】将尝试停止整个IIS站点继续进行升级，\r\n点击【取消】则跳过该站点升级！"
                                , "提示", MessageBoxButtons.OKCancel);
                                if (rlt == DialogResult.OK)
                                {
                                    if (!Global.IISStoped)
                                    {
                                        StopIIS();
                                        Global.IISStoped = true;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                DialogResult rlt = System.Windows.Forms.MessageBox.Show("无法获取到对应的应用程序池[查找目标池:" + site.databaseName + "],\r\n点击【确定】将尝试停止整个IIS站点继续进行升级，\r\n点击【取消】则跳过该站点升级！"
                               , "提示", MessageBoxButtons.OKCancel);
                                if (rlt == DialogResult.OK)
                                {
                                    if (!Global.IISStoped)
                                    {
                                        StopIIS();
                                        Global.IISStoped = true;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(poolName))
                    {
                        // The do/while test interval++ < 3 allows four stop attempts, with a
                        // five-second wait after each failed one. After a final failure, a message
                        // asks for a manual stop; the eight-second wait below follows either way.
                        int interval = 0;
                        bool isStop = true;
                        do
                        {
                            isStop = true;
                            isStop = Global.StopApplicationPool(poolName, ref _result);
                            if (isStop)
                                break;
                            System.Threading.Thread.Sleep(5000);
                        } while (interval++ < 3);
                        if (!isStop)
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format("停止应用程序池失败，已为您尝试3次停止应用程序池【{0}】," + Environment.NewLine + "建议先手工停止,再点击确定按钮继续进行升级，否则将有可能因文件替换不成功而导致升级失败！", poolName), "提示");//由bool 类型返回值处理
                        }
                        ReportLogger("应用程序池停止成功..." + poolName);
                        ReportStatus("应用程序池停止成功...");
                        Thread.Sleep(8000);
                    }
                    //执行总部Web升级包
                    var webFileName = Path.Combine(zipFileName, "web");
                    try
                    {
                        // Copies <package>\web over bsPath; Path.Combine with a single path
                        // returns it unchanged. An exception sets e.Cancel and ends the worker,
                        // while a cancelled copy prompt returns without it.
                        var webFilePath = Path.Combine(new string[] { Global.bsPath });
                        if (Directory.Exists(webFileName))
                        {
                            ReportLogger("正在更新总部网站升级包...");
                            ReportStatus("处理状态: 正在更新总部网站升级包...");
                            /*****进行文件的复制********/

                            if (!CopyDir(webFileName, webFilePath)) return;
                            ReportLogger("总部网站升级包更新成功...");
                            ReportStatus("处理状态: 总部网站升级包更新成功...");
                        }
                    }
                    catch (Exception err)
                    {
                        ReportLogger("总部网站升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        ReportStatus("总部网站升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        MessageBox.Show("总部网站升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        e.Cancel = true;
                        return;
                    }

                    progressBar1.Value = 30;
                    lblProgressPercent.Text = "30%";

                    //升级3代客户端
                    try
                    {
                        // Helper files come from <package>\web\Wct3Helper and are copied into each
                        // existing bsPath\Wct3Helper* folder. The plain Wct3Helper folder already
                        // received them through the web copy above, so for that folder this is a
                        // second copy.
                        webFileName = Path.Combine(zipFileName, "web", "Wct3Helper");

                        var wct3Helpers = Directory.GetDirectories(
                            Path.Combine(new[] { Global.bsPath }), "Wct3Helper*",
                            SearchOption.TopDirectoryOnly);

                        foreach (var rootPath in wct3Helpers)
                        {
                            if (Directory.Exists(rootPath))
                            {
                                //在停止服务之前应先判断其是否已经启动，如果未启动则不需如下操作

                                //======================    开始停止目前正在进行升级的wct3服务      ==========================//
                                #region
                                for (var inner = 0; inner < 3; inner++)
                                {
                                    // Makes up to three stop attempts, three seconds apart,
                                    // closing the protector before the client each time. The copy
                                    // goes ahead after the third attempt even if the client is
                                    // still detected.
                                    if (ProtectorUtil.IsCurruntExeBeOpened(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe"))
                                    {
                                        ReportLogger($"微餐厅3助手尚未停止，正在停止，请等待...");
                                        ProtectorUtil.Close(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.Protector.exe");
                                        ProtectorUtil.Close(Path.Combine(Global.bsPath, rootPath), "JalviNo.Dinner.WCT3.Client.exe");
                                        Thread.Sleep(3000);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                #endregion
                                //=======================  停止wct3服务完毕   ==================================//

                                var clientType = Path.GetFileName(rootPath);
                                ReportLogger($"正在更新{clientType}微餐厅3助手升级包...");
                                ReportStatus($"处理状态: 正在更新{clientType}微餐厅3助手升级包...");
                                if (!CopyDir(webFileName, rootPath)) return;
                                ReportLogger($"{clientType}微餐厅3助手升级包更新成功...");
                                ReportStatus($"处理状态: {clientType}微餐厅3助手升级包更新成功...");
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        ReportLogger("微餐厅3助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        ReportStatus("微餐厅3助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        MessageBox.Show("微餐厅3助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        e.Cancel = true;
                        return;
                    }

                    //重启应用程序池
                    string strError = String.Empty;
                    // The pool is restarted right after the head-office copies, before the store
                    // and database stages; a failed start is logged with a request to start it by
                    // hand.
                    if (!String.IsNullOrEmpty(poolName))
                    {
                        bool result = Global.StartApplicationPool(poolName, ref strError);
                        if (!result)
                        {
                            ReportLogger(string.Format("尝试启动应用程序池{0}失败，请在升级完成后尝试手动启动！", poolName));
                        }
                        ReportLogger("启动程序池成功..." + poolName);
                        ReportStatus("启动程序池成功...");
                    }
                }

                progressBar1.Value = 50;
                lblProgressPercent.Text = "50%";
                if (Global.upgradeClient && !String.IsNullOrEmpty(Global.clientPath))
                {
                    try
                    {
                        var clientFileName = Path.Combine(zipFileName, "host");
                        var clientFilePath = Path.Combine(new string[] { Global.clientPath });
                        // Host files come from <package>\host and overwrite clientPath. Without
                        // that folder, the store copy is skipped without a message.
                        if (Directory.Exists(clientFileName))
                        {
                            // 先停止门店服务
                            string changeName = Global.DbName;
                            // This stop loop uses the database name, not the BranchServiceName
                            // found in BeforeUpgradeSystem. It makes up to three attempts, five
                            // seconds apart, each closing the protector and requesting a stop.
                            for (var inner = 0; inner < 3; inner++)
                            {
                                if (checkServiceRun(changeName))
                                {
                                    ReportLogger(string.Format("门店服务尚未停止，正在停止，请等待...{0}", inner));
                                    ProtectorUtil.Close(Global.clientPath, "EVMETOR.Host.Protector.exe");
                                    StopService(changeName);
                                    Thread.Sleep(5000);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            ReportLogger("正在更新门店升级包...");
                            ReportStatus("处理状态: 正在更新门店升级包...");
                            if (!CopyDir(clientFileName, clientFilePath)) return;
                            ReportLogger("门店升级包更新成功...");
                            ReportStatus("处理状态: 门店升级包更新成功...");
                        }


                    }
                    catch (Exception err)
                    {
                        ReportLogger("门店升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        ReportStatus("门店升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        MessageBox.Show("门店升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        e.Cancel = true;
                        return;
                    }
                }

                progressBar1.Value = 60;
                lblProgressPercent.Text = "60%";
                // Unlike the web and store branches, this one does not test Global.upgradeTakeout.
                // It runs whenever the takeout folder holds EVMETOR.ConfigAction.exe.
                if (!String.IsNullOrEmpty(Global.takeoutPath) && File.Exists(Path.Combine(Global.takeoutPath, "EVMETOR.ConfigAction.exe").ToString()))
                {
                    try
                    {
                        // Takeout files come from <package>\takeout and overwrite takeoutPath. Up
                        // to three stop attempts, three seconds apart, come before the copy.
                        var takeoutFileName = Path.Combine(zipFileName, "takeout");
                        var takeoutFilePath = Path.Combine(new string[] { Global.takeoutPath });
                        if (Directory.Exists(takeoutFileName))
                        {
                            // 先停止外卖助手进程
                            for (var inner = 0; inner < 3; inner++)
                            {
                                if (ProtectorUtil.IsCurruntExeBeOpened(Global.takeoutPath, "EVMETOR.ConfigAction.exe"))
                                {
                                    ReportLogger("外卖助手尚未停止，正在停止，请等待..." + inner);
                                    ProtectorUtil.Close(Global.takeoutPath, "EVMETOR.ConfigAction.exe");
                                    Thread.Sleep(3000);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            ReportLogger("正在更新外卖助手升级包...");
                            ReportStatus("处理状态: 正在更新外卖助手升级包...");
                            if (!CopyDir(takeoutFileName, takeoutFilePath)) return;
                            ReportLogger("外卖助手升级包更新成功...");
                            ReportStatus("处理状态: 外卖助手升级包更新成功...");
                        }

                    }
                    catch (Exception err)
                    {
                        ReportLogger("外卖助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        ReportStatus("外卖助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        MessageBox.Show("外卖助手升级包更新失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                        e.Cancel = true;
                        return;
                    }
                }

                progressBar1.Value = 70;
                lblProgressPercent.Text = "70%";
                ReportLogger("升级包更新成功...");
                ReportStatus("处理状态: 升级包更新成功...");

                progressBar1.Value = 80;
                lblProgressPercent.Text = "80%";
                ReportStatus("开始进行数据库升级...");

                // UpgradeDB handles its own script failures: it rolls back and returns normally,
                // so UpdateWebConfig and ClearPos below still run for the site.
                UpgradeDB(site);

                ReportStatus("处理状态: 数据库升级成功...");
                //匹配Web.config
                UpdateWebConfig(site);
                //清理门店更新目录
                ClearPos(site);

            }
            catch (Exception err)
            {
                // Any other exception ends here and marks the run cancelled. This includes an
                // exception from UpdateWebConfig on a config file without a runtime section.
                ReportLogger("升级执行失败，失败原因：" + err.Message);
                ReportStatus("升级执行失败，失败原因：" + err.Message);

                MessageBox.Show("升级执行失败，异常原因" + err.Message + "。请退出程序或退出杀毒软件后重试.....");
                e.Cancel = true;
            }
        }


        ///<summary>
        ///窗体加载时设置标题并开始升级
        ///</summary>
        private void frmUpgradeSystem_Load(object sender, EventArgs e)
        {
            // The title combines the ProductName setting with CURRENT_V. UpgradeSystem then starts
            // during Load, before the form is first shown; BeforeUpgradeSystem later calls Show
            // and Refresh so the window is painted during its blocking waits.
            this.Text = string.Format("{0} 升级工具 {1}", ConfigurationManager.AppSettings["ProductName"], StrContants.CURRENT_V);
            UpgradeSystem();
        }
        /// <summary>
        /// 设置日志内容
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isAppend"></param>
        public void ReportLogger(string text, bool isAppend = true)
        {
            // From a worker thread, the call is posted again with BeginInvoke to the control's
            // thread and does not wait for it. isAppend true puts the text on top, so the newest
            // line reads first, while false adds it at the bottom. The text also goes to
            // ProtectorUtil.Log.
            if (txtContent.InvokeRequired)
            {
                SetLoggerValueCallback ds = new SetLoggerValueCallback(ReportLogger);
                txtContent.BeginInvoke(ds, new object[] { text, isAppend });
            }
            else
            {
                if (isAppend)
                {
                    txtContent.Text = text + "\r\n" + txtContent.Text;
                }
                else
                {
                    txtContent.Text += text + "\r\n";
                }

            }
            ProtectorUtil.Log(text);
        }
        private void ReportStatus(string status)
        {
            // Marshals to the label's thread with BeginInvoke when needed; otherwise it replaces
            // the status text directly.
            if (lblStatus.InvokeRequired)
            {
                SetStatusValueCallback ds = new SetStatusValueCallback(ReportStatus);
                lblStatus.BeginInvoke(ds, new object[] { status });
            }
            else
            {
                lblStatus.Text = status;
            }
        }
        /// <summary>
        /// 生成许可服务的快捷方式到桌面
        /// </summary>
        /// <param name="licenceServerPath"></param>
        private void LicenseServerShortCut(string licenceServerPath)
        {
            IWshRuntimeLibrary.WshShellClass shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut wshShortcut;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string[] filePaths = Directory.GetFiles(path);
            String productName = ConfigurationManager.AppSettings["ProductName"].ToString();
            // Looks for any file on the current user's desktop whose path contains the
            // product-name-prefixed license shortcut name. Only when one exists is it deleted and
            // rebuilt, pointing at ServiceConfig.exe in the license folder, with that folder as
            // working directory and license.ico as icon; WindowStyle 1 opens a normal window.
            if (filePaths.Any(t => !(t.IndexOf(productName + "思迅许可服务管理.lnk") == -1)))
            {
                string oldPath = filePaths.First(t => !(t.IndexOf(productName + "思迅许可服务管理.lnk") == -1));
                File.Delete(oldPath);
                wshShortcut = shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + string.Format(@"\{0}思迅许可服务管理.lnk", productName)) as IWshRuntimeLibrary.IWshShortcut;
                wshShortcut.TargetPath = Path.Combine(licenceServerPath, "ServiceConfig.exe");
                wshShortcut.WorkingDirectory = licenceServerPath;
                wshShortcut.IconLocation = Path.Combine(licenceServerPath, "license.ico");
                wshShortcut.WindowStyle = 1;
                wshShortcut.Save();
            }

        }
        /// <summary>
        /// 升级复制文件夹
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="destPath"></param>
        private bool CopyDir(string srcPath, string destPath)
        {
            // Recursive copy that merges srcPath into destPath, creating folders and overwriting
            // files; nothing already in destPath is deleted. A trailing separator is added so
            // names can be appended: "D:\site" becomes "D:\site\", and a.dll goes to
            // "D:\site\a.dll". An empty destPath throws on the index.
            bool result = true;
            if (destPath[destPath.Length - 1] != Path.DirectorySeparatorChar)
                destPath = destPath + Path.DirectorySeparatorChar;
            //如果目标路径不存在,则创建目标路径
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }

            //得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            //遍历所有的文件和目录
            foreach (string file in fileList)
            {
                //拼接子目录的路径
                try
                {
                    if (Directory.Exists(file))
                    {
                        //递归拷贝子目录
                        CopyDir(file, destPath + Path.GetFileName(file));
                    }
                    //如果是文件则拷贝
                    else
                    {
                        string fileName = Path.GetFileName(file);
                        //判断文件是否为只读
                        if (File.Exists(destPath + fileName))
                        {
                            // File.Copy with overwrite fails on a read-only target, so the
                            // read-only flag is cleared first; the Archive bit is set on the way.
                            FileInfo fi = new FileInfo(destPath + fileName);
                            if (fi.IsReadOnly)
                            {
                                fi.Attributes = fi.Attributes | FileAttributes.Archive;
                                fi.IsReadOnly = false;
                            }
                        }
                        //否则直接Copy文件
                        File.Copy(file, destPath + fileName, true);
                    }
                }
                catch (Exception ex)
                {
                    // An error on one entry is logged and the user is asked whether to go on. OK
                    // skips that entry and continues; Cancel stops the loop and returns false,
                    // which callers treat as the end of their stage.
                    ProtectorUtil.Log("拷贝文件异常。" + ex.ToString());
                    DialogResult rlt = System.Windows.Forms.MessageBox.Show("拷贝文件异常：" + ex.Message + "。是否继续？"
                        , "提示", MessageBoxButtons.OKCancel);
                    if (rlt != DialogResult.OK)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 升级前备份数据库
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        private string BackupDatabase(string connectionString)
        {
            // Returns whatever DbHelper.BackupDatabase returns for the given connection string.
            return DbHelper.BackupDatabase(connectionString);
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompleted_Click(object sender, EventArgs e)
        {
            // Exits the whole application, not just this form.
            Application.Exit();
        }

        private void frmUpgradeSystem_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the application only after the upgrade has finished and the close
            // button is enabled.
            if (btnCompleted.Enabled)
                if (e.KeyCode == Keys.Escape)
                {
                    Application.Exit();
                }
        }
        /// <summary>
        /// 升级完成后在文本框中按回车,焦点移到关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtContent_KeyDown(object sender, KeyEventArgs e)
        {
            if (btnCompleted.Enabled)
                if (e.KeyCode == Keys.Return)
                {
                    // Enter in the log box moves focus to the close button, but only once that
                    // button is enabled.
                    btnCompleted.Focus();
                }
        }

        private void frmUpgradeSystem_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window by any means also ends the application.
            Application.Exit();
        }
        /// <summary>
        /// 校验License文件是否有变化
        /// </summary>
        private bool checkIsLicenseNeedUpdate(string targetPath, string webPath)
        {
            // Compares LicenseService.exe in the package folder (webPath) with the installed one
            // (targetPath). A missing folder or file returns false without writing to the log.
            bool result = false;
            if (!Directory.Exists(webPath) || !Directory.Exists(targetPath))
                return false;
            var webFile = Path.Combine(webPath, "LicenseService.exe");
            var targetFile = Path.Combine(targetPath, "LicenseService.exe");

            if (!File.Exists(webFile) || !File.Exists(targetFile))
                return false;
            FileVersionInfo webV = FileVersionInfo.GetVersionInfo(webFile);
            FileVersionInfo targetV = FileVersionInfo.GetVersionInfo(targetFile);

            if (!(string.IsNullOrEmpty(webV.FileVersion) || string.IsNullOrEmpty(targetV.FileVersion)) ||
                (!string.IsNullOrEmpty(webV.ProductVersion) && !string.IsNullOrEmpty(targetV.ProductVersion)))
            {
                if (CompareVersion(webV.FileVersion, targetV.FileVersion) ||
                   CompareVersion(webV.ProductVersion, targetV.ProductVersion))
                {
                    result = true;
                }
            }
            ReportLogger(string.Format("当前升级包许可服务版本:{0}, 本机许可服务版本:{1},是否需要进行升级:{2}", webV.FileVersion, targetV.FileVersion, result));
            return result;
        }
        #region 老板助手3
        /// <summary>
        /// 老板助手3 静默安装
        /// </summary>
        /// <param name="site"></param>
        private void BossAssist3QuietInstall(SiteConfigInfo site)
        {
            // Installs and registers the BossAssist3 helper for a site. When the registry value
            // BossAssistV3 under BOSS3_REG_PATH reads "0", bosshelper3.zip is copied to
            // BOSS3_Install_ROOT. Its offline server is started only if that exe already sits in
            // the folder named after the zip; the flag then becomes "1", and the copied zip is
            // deleted in finally. Registration follows whenever a guid is found.
            ReportLogger("老板助手3静默安装...");
            Global.Write("Boss3 开始安装...");

            string regPath = StrContants.BOSS3_REG_PATH;
            // An empty registry path ends the method before any folder is created.
            if (String.IsNullOrEmpty(regPath)) return;

            if (!Directory.Exists(StrContants.BOSS3_Install_ROOT))
            {
                Directory.CreateDirectory(StrContants.BOSS3_Install_ROOT);
            }

            var ConnectionStringBuilder = site.strInstallPath;
            var installPath = Path.Combine(ConnectionStringBuilder, StrContants.BOSS3_ROOT);
            if (!Directory.Exists(installPath))
            {
                Directory.CreateDirectory(installPath);
            }

            var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString());

            var properties = Path.Combine(Path.GetDirectoryName(zipFileName), Path.GetFileNameWithoutExtension(zipFileName));
            var bossPath = SIRegHelper.GetRegistryKey(regPath, "BossAssistV3", "0");

            var zipHelper3Server = Path.Combine(properties, StrContants.BOSS3_ROOT, "boss3autoreg.zip");//释放文件所在路径
            var boss3HelperZip = Path.Combine(properties, StrContants.BOSS3_ROOT, "bosshelper3.zip");
            var targetPath = Path.Combine(StrContants.BOSS3_Install_ROOT, "bosshelper3.zip");


            if (bossPath.Equals("0"))//强制安装
            {
                Global.Write("Boss3服务程序 开始安装...");
                try
                {
                    try
                    {
                        if (File.Exists(targetPath))
                        {
                            var fi = new FileInfo(targetPath);
                            if (fi.IsReadOnly)
                            {
                                fi.Attributes = fi.Attributes | FileAttributes.Archive;
                                fi.IsReadOnly = false;
                            }
                        }
                        File.Copy(boss3HelperZip, targetPath, true);

                        Global.Write("Boss3 服务程序Zip 开始释放...");

                        //判断形如 bosshelper3.zip 的文件夹是否已经存在.
                        if (File.Exists(Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetPath), "BossHelperOfflineServer.exe")))
                        {
                            Global.Write("Boss3服务程序 开始启动...");
                            RunLocalEXE.Run(Path.Combine(Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetPath)), "BossHelperOfflineServer.exe"), "");
                            SIRegHelper.SetRegistryKey(regPath, "BossAssistV3", "1");
                        }
                    }
                    catch (Exception ex)
                    {
                        Global.Write("Boss3 :" + ex.Message);
                    }
                }
                finally
                {
                    if (File.Exists(targetPath))
                    {
                        try
                        {
                            File.Delete(targetPath);
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            Global.Write("Boss3自动注册程序 开始释放...");


            // Registration needs a guid read through the site's connection string. Without one,
            // the method stops after the install part.
            string guid = Global.GetBoss3RegGuid(site.connectionString);

            if (string.IsNullOrEmpty(guid))
            {
                Global.Write("Boss3 无法获取guid，结束自动注册...");
                return;
            }

            #region 自动注册程序boss3autoreg.zip 文件更新
            var regInfo = GetBoss3RegInfo(site, guid);

            // regInfo is the comma list from GetBoss3RegInfo: ip, port, database, instance, app
            // code, hostid_guid and user id. Field 5, split on "_", gives the host id and the
            // guid.
            string[] str2 = regInfo.Split(',');
            string[] str3 = str2.Length > 5 ? str2[5].Split('_') : null;

            string iniFilePath = Path.Combine(StrContants.BOSS3_Install_ROOT, "autoreg.ini");//配置配置文件路径

            // autoreg.ini stores the MD5 of the last registered boss3autoreg.zip. The package copy
            // is refreshed when no MD5 is stored, when the target zip is missing, or when the
            // stored MD5 differs from the package file's.
            string localMD5 = Global.GetLocalSysParam("Options", "MD5", "", iniFilePath);//LOCAL MD5
            string fileMD5 = Global.GetMD5HashFromFile(zipHelper3Server);//文件MD5

            var targetHelper3ServerPath = Path.Combine(StrContants.BOSS3_Install_ROOT, "boss3autoreg.zip"); //存放Zip包最新文件


            if (File.Exists(targetHelper3ServerPath))
            {
                var fi = new FileInfo(targetHelper3ServerPath);
                if (fi.IsReadOnly)
                {
                    fi.Attributes = fi.Attributes | FileAttributes.Archive;
                    fi.IsReadOnly = false;
                }
            }
            if (File.Exists(zipHelper3Server))
            {
                if (!(!String.IsNullOrEmpty(localMD5) && File.Exists(targetHelper3ServerPath)))
                {
                    File.Copy(zipHelper3Server, targetHelper3ServerPath, true);
                }
                else if (!String.IsNullOrEmpty(localMD5) && !String.IsNullOrEmpty(fileMD5) && !localMD5.Equals(fileMD5))
                {
                    File.Copy(zipHelper3Server, targetHelper3ServerPath, true);
                }
            }
            // The previously extracted autoreg folder, named after the zip, is deleted
            // recursively. A failed delete is only logged and the method continues.
            if (Directory.Exists(Path.Combine((Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetHelper3ServerPath))))))
            {
                Global.Write("Boss3 开始清理自动注册目录...");
                try
                {
                    Directory.Delete(Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetHelper3ServerPath)), true);
                }
                catch (Exception ex)
                {
                    Global.Write("清理boss3 自动注册目录失败,错误信息:" + ex.Message);
                }
            }
            Global.Write("Boss3 释放自动注册文件...");
            // The registration file is written only when there are more than six fields and both
            // the host id and the guid parts are non-empty. It goes to a text file at the root of
            // drive C, replacing any earlier content.
            if (str2.Length > 6 && str3 != null && !string.IsNullOrEmpty(str3[0]) && !string.IsNullOrEmpty(str3[1]))
            {
                FileStream fs = File.Open("c://boss3reg.txt", FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(regInfo);
                sw.Flush();
                sw.Close();
                fs.Close();

                // The autoreg server is started only if its exe exists in the extracted folder,
                // and only then is the package MD5 stored. A skipped start therefore keeps the old
                // MD5, and the next run copies the zip again.
                if (File.Exists(Path.Combine(Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetHelper3ServerPath)), "BossHelper_autoregServer.exe")))
                {
                    Global.Write("Boss3自动注册程序 开始启动...");
                    RunLocalEXE.Run(Path.Combine(Path.Combine(Path.Combine(StrContants.BOSS3_Install_ROOT, Path.GetFileNameWithoutExtension(targetHelper3ServerPath))), "BossHelper_autoregServer.exe"), "");
                    Global.SetLocalSysParam("Options", "MD5", fileMD5, iniFilePath);
                }
            }

            #endregion
            Global.Write("Boss3 结束安装...");
        }


        /// <summary>
        /// 获取Boss3注册信息
        /// </summary>
        /// <param name="site"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        private string GetBoss3RegInfo(SiteConfigInfo site, string guid)
        {
            var ip = "";
            var port = "";
            var instanceName = "";

            var connectionString = site.connectionString;
            // The pattern needs "Data Source" (case-sensitive), then, after the first semicolon
            // and optional spaces, "database". Other keyword orders or spellings do not match; in
            // that case ip stays empty and the method returns an empty string.
            var reg = new Regex(@"Data Source\s*=([^;]*?);\s*database\s*=(\S+)\s*;");
            var math = reg.Match(connectionString);
            if (math != null && math.Groups.Count > 2)
            {
                var dataSource = math.Groups[1].Value;
                // The data source is split at the first backslash and the first comma.
                // "srv\inst,1500" gives ip srv, instance inst and port 1500; "srv\inst" gives ip
                // and instance; "srv,1500" gives ip and port; "srv" gives only the ip.
                var slashIdx = dataSource.IndexOf('\\');
                var commaIdx = dataSource.IndexOf(',');
                if (slashIdx >= 0)
                {
                    ip = dataSource.Substring(0, slashIdx);

                    if (commaIdx >= 0)
                    {
                        instanceName = dataSource.Substring(slashIdx + 1, commaIdx - slashIdx - 1);
                        port = dataSource.Substring(commaIdx + 1);
                    }
                    else
                    {
                        instanceName = dataSource.Substring(slashIdx + 1);
                    }
                }
                else //no slashIdx, 
                {
                    if (commaIdx >= 0) //default instance
                    {
                        ip = dataSource.Substring(0, commaIdx);
                        port = dataSource.Substring(commaIdx + 1);
                    }
                    else //named default ip, address
                    {
                        ip = dataSource;
                    }
                }
            }
            if (string.IsNullOrEmpty(ip))
                return "";
            //for now just port and instancename changed, others default value
            if (ip == "." || ip.ToUpper() == "localhost".ToUpper())
            {
                ip = "127.0.0.1";
            }
            if (string.IsNullOrEmpty(port))
            {
                port = "1433";
            }
            if (string.IsNullOrEmpty(instanceName))
            {
                instanceName = "mssqlserver";
            }

            LockHelper lockHelper = new LockHelper(ip);

            int softid = 0;
            // softid is chosen from APP_CODE, compared upper-cased; a code not listed here leaves
            // it at 0.
            switch (StrContants.APP_CODE.ToUpper())
            {
                case "ESHOP5":
                    softid = 87;
                    break;
                case "EBEAUTY5.5":
                    softid = 86;
                    break;
                case "ESHOPFS5":
                    softid = 80;
                    break;
                case "EWEIGHT5":
                    softid = 88;
                    break;
                case "EYBABY6":
                    softid = 59;
                    break;
            }
            string error = "", hostid = "", useridstr = "";
            int result = lockHelper.GrantInfoSoftV2(site.databaseName, softid, ref hostid, ref useridstr, ref error);

            // A non-zero result from GrantInfoSoftV2 sets the host id to eight zeros and clears
            // the user id, so the registration string is still built.
            if (result != 0)
            {
                hostid = "00000000";
                useridstr = "";
            }
            // Keeps only the text inside the first pair of square brackets, so "user [A01]" gives
            // "A01"; text without brackets is kept as it is.
            Regex re = new Regex(@"(?:\S\s)*\[([^\]]*)\]");
            Match ma = re.Match(useridstr);
            if (ma != null && ma.Groups.Count > 1)
            {
                useridstr = ma.Groups[1].Value;
            }
            // Seven comma-separated fields; field 5 joins the host id and the guid with "_", which
            // BossAssist3QuietInstall splits again.
            var result2 = $"{ip},{port},{site.databaseName},{instanceName},{StrContants.APP_CODE},{hostid + "_" + guid},{useridstr}";
            Global.Write("boss3 注册信息: " + result2);
            return result2;
        }
        #endregion //老板助手

        #region 门店安装包

        /// <summary>
        ///  清理POS客户端临时文件
        /// </summary>
        /// <param name="installPath"></param>
        private void ClearPOSTemp(string installPath)
        {
            // Deletes the given folder recursively; Path.Combine with one element returns it
            // unchanged. A failed delete is logged, not thrown.
            var clientTempPath = Path.Combine(new[] { installPath });
            if (Directory.Exists(clientTempPath))
            {
                try
                {
                    Directory.Delete(clientTempPath, true);
                }
                catch (Exception ex)
                {
                    Global.Write("POS临时目录清理失败，错误信息:" + ex.Message);
                }
            }
        }
        #endregion


        #region 短信助手快捷方式
        /// <summary>
        /// 桌面创建汇食客桌面短信助手快捷方式
        /// </summary>
        /// <param name="exePath"></param>
        private Boolean CreateAutoMessageShortCut(string exePath,string name)
        {
            //获取桌面文件 如果是第一次安装没有快捷方式则创建
            Boolean Result=true;
            try
            {
                // Creates <name>.lnk on the current user's desktop pointing at exePath, with the
                // exe's folder as working directory, unless a desktop file already ends with that
                // name. An existing shortcut is left as it is even if it targets another path.
                // Nothing is made when exePath is missing. The method returns false only on an
                // exception, and the callers here ignore the result.
                IWshRuntimeLibrary.WshShellClass shell = new IWshRuntimeLibrary.WshShellClass();
                IWshRuntimeLibrary.IWshShortcut wshShortcut;
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string[] filePaths = Directory.GetFiles(path);
            
                Boolean HasShortcuts = false;
                String nameExt= name+".lnk";
                for (int i = 0; i < filePaths.Length; i++)
                {
                    if (filePaths[i].EndsWith(nameExt ))
                    {
                        HasShortcuts = true;
                        break;
                    }
                }
                if (!HasShortcuts)
                {
                    if (File.Exists(exePath))
                    {
                        wshShortcut = shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), nameExt)) as IWshRuntimeLibrary.IWshShortcut;
                        wshShortcut.TargetPath = exePath;
                        wshShortcut.WorkingDirectory = Directory.GetParent(exePath).FullName;
                        wshShortcut.WindowStyle = 1;
                        wshShortcut.Save();
                    }
                }
            }
            catch (Exception)
            {
                Result=false;
            }
            return Result;
          
        }
        #endregion

        /// <summary>
        /// 显示进度百分比,为空时按进度条计算
        /// </summary>
        /// <param name="percent"></param>
        private void ReportPercentProcess(string percent)
        {
            if (lblProgressPercent.InvokeRequired)
            {
                SetPorcessBarPercentValueCallback ds = new SetPorcessBarPercentValueCallback(ReportPercentProcess);
                lblProgressPercent.BeginInvoke(ds, new object[] { percent });
            }
            else
            {
                if (string.IsNullOrEmpty(percent))
                {
                    // An empty argument derives the percent from the bar: Value 37 of Maximum 120
                    // gives 30.83, formatted with "f0" as "31%". A Maximum of zero makes the
                    // decimal division throw.
                    percent = (Convert.ToDecimal(progressBar1.Value) / Convert.ToDecimal(progressBar1.Maximum) * 100).ToString("f0") + "%";
                }
                lblProgressPercent.Text = percent;
            }
        }

        /// <summary>
        /// 解压进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZipFile_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // The extract event can be raised more than once for the same entry, so only its first
            // appearance is logged and moves the bar. Maximum is set to the entry count, and 45 of
            // 180 extracted gives "25%".
            if (e.EntriesTotal > 0 && !lstTemp.Contains(e.CurrentEntry.FileName))
            {
                lstTemp.Add(e.CurrentEntry.FileName);
                ReportLogger(e.CurrentEntry.FileName);
                progressBar1.Maximum = e.EntriesTotal;
                progressBar1.Value = e.EntriesExtracted;
                string percent = (Convert.ToDecimal(e.EntriesExtracted) / Convert.ToDecimal(e.EntriesTotal) * 100).ToString("f0") + "%";
                lblProgressPercent.Text = percent;
            }
        }

        /// <summary>
        /// 匹配升级包版本与本地目前许可服务版本
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        private bool CompareVersion(string v1, string v2)
        {
            var v1Array = v1.Split('.');
            var v2Array = v2.Split('.');
            if (v1Array.Length == 4)
            {
                if (v2Array.Length < 4)
                    return true;
                bool result = false;
                for (int varIdx = 0; varIdx < 4; varIdx++)
                {
                    if (IntParse(v1Array[varIdx]) > IntParse(v2Array[varIdx]))
                    {
                        result = true;
                        break;
                    }
                    if (IntParse(v1Array[varIdx]) < IntParse(v2Array[varIdx]))
                    {
                        break;
                    }
                }
                return result;
            }
            else
                return false;

        }
        private int IntParse(string str)
        {
            // Text that is not a number parses as 0, so a part such as "1a" compares as 0.
            var result = 0;
            Int32.TryParse(str, out result);
            return result;
        }
         #region 服务程序通用方法
    /// <summary>
        /// 检测服务进程是否正在运行中
        /// </summary>
        /// <param name="servicesName"></param>
        /// <returns></returns>
        private bool checkServiceRun(string servicesName)
        {
            // Matches the service name case-insensitively against all installed services. Any
            // state other than Stopped (running, pending or paused) counts as running, and an
            // error while listing services returns false.
            bool result = false;
            try
            {
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController scTemp in services)
                {
                    if (scTemp.ServiceName.ToLower().Equals(servicesName.ToLower()))
                    {
                        if (scTemp.Status != ServiceControllerStatus.Stopped)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// 停止服务进程
        /// </summary>
        /// <param name="servicesName"></param>
        /// <returns></returns>
        private void StopService(string servicesName)
        {
            try
            {
                // Sends a stop request only to a service in the Running state and returns without
                // waiting. Pending or paused services, and any error such as an unknown name, are
                // passed over silently.
                ServiceController sc = new ServiceController(servicesName);
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    sc.Stop();
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 启动服务进程
        /// </summary>
        /// <param name="servicesName"></param>
        /// <returns></returns>
        private void RunService(string servicesName)
        {
            // Start is requested only from Stopped, so a service that is still stopping is left
            // alone. Errors are passed on to the callers' catch blocks.
            try
            {
                ServiceController sc = new ServiceController(servicesName);

                if (sc != null && sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                }
            }
            catch
            { throw; }
        }
        #endregion

        #region 升级过程相关方法

        /// <summary>
        /// 执行数据库升级
        /// </summary>
        /// <param name="obj"></param>
        private void UpgradeDB(object obj)
        {
            // Runs the package's SQL scripts against one site's database. The script root is
            // <package>\web\<SqlFolder setting>, and every folder under it down to ten levels is
            // collected and ordered shallowest level first. Each folder's files run in name order
            // inside one transaction, which is committed only if every file succeeds;
            // WriteVersionLog then records the new version.
            SiteConfigInfo siteInfo = (SiteConfigInfo)obj;
            var connectionString = siteInfo.connectionString;

            ProtectorUtil.Log(String.Format("开始进行数据库[{0}]升级,升级前版本:{1}", siteInfo.databaseName, siteInfo.databaseVersion));
            ReportLogger(String.Format("系统数据库当前版本:{0}", siteInfo.databaseVersion));

            /*****************Ⅰ.获取所有需要升级的脚本目录******************/
            SortedDictionary<string, DirectoryInfo> sortedDictionary = new SortedDictionary<string, DirectoryInfo>();
            var zipFileName = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString());
            var webFileName = Path.Combine(zipFileName, "web");
            // For the name "web", GetDirectoryName plus GetFileNameWithoutExtension rebuilds the
            // same path, so <package>\web stays <package>\web.
            var webFilePath = Path.Combine(Path.GetDirectoryName(webFileName), Path.GetFileNameWithoutExtension(webFileName));

            var sqlFolder = ConfigurationManager.AppSettings["SqlFolder"];
            DirectoryInfo sqlFolderInfo = new DirectoryInfo(Path.Combine(webFilePath, sqlFolder));
            // A missing script folder is reported and ends the method without running scripts or
            // writing the version log. The caller still goes on to the config step.
            if (!sqlFolderInfo.Exists)
            {
                ReportLogger($"目录不存在：{sqlFolderInfo.FullName}");
                System.Windows.Forms.MessageBox.Show($"目录不存在：{sqlFolderInfo.FullName}", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            //获取升级脚本目录及其所有子目录
            SortedDictionary<string, DirectoryInfo> sqls = GetAllUpgradeSQL(sortedDictionary, sqlFolderInfo);
            if (sqls == null) return;

            if (sqls.Count > 0)
            {

                /***********统计脚本文件数,并根据目录层次关系进行广度优先的排序操作*************/
                Int32 sqlLinesTotleCount = 0;
                // The total counts every file in the collected folders, .sql or not. It sets the
                // size of the last logging block below.
                foreach (DirectoryInfo d in sqls.Values)
                {
                    FileInfo[] arrFiles = d.GetFiles();
                    sqlLinesTotleCount += arrFiles.Count();
                }

                #region 按目录层次排序
                Dictionary<string, DirectoryInfo> dic = new Dictionary<string, DirectoryInfo>() { };
                Dictionary<string, DirectoryInfo> result = new Dictionary<string, DirectoryInfo> { };
                result = BFSSort(dic, sqlFolderInfo.FullName, sqls);
                #endregion

                #region 处理完兼容性进行真正的数据库脚本替换
                ReportLogger("执行升级脚本...");
                ReportLogger("处理状态: 处理数据库兼容级别...");

                //数据库兼容级别低于90时,按SQL Server版本调整为100或90,以便老脚本可以执行
                try
                {
                    // Errors here are ignored, so a login that cannot run ALTER DATABASE leaves
                    // the compatibility level unchanged while the scripts still run.
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = con.CreateCommand())
                        {
                            if (con.State != ConnectionState.Open)
                            {
                                con.Open();
                            }

                            cmd.CommandText = @"DECLARE @DB_NAME SYSNAME,@SQL NVARCHAR(300)
                            SELECT @DB_NAME = db_name()
                            IF (SELECT CONVERT(INT,compatibility_level) FROM sys.databases WHERE name = @DB_NAME) < 90
                            BEGIN
                              IF (SELECT CONVERT(NUMERIC(8,4),LEFT(CONVERT(VARCHAR(20),SERVERPROPERTY('ProductVersion')),2))) >= 10
                              BEGIN
                                SELECT @SQL = 'ALTER DATABASE [' + @DB_NAME + '] SET COMPATIBILITY_LEVEL = 100'
                              END
                              ELSE
                              BEGIN
                                SELECT @SQL = 'ALTER DATABASE [' + @DB_NAME + '] SET COMPATIBILITY_LEVEL = 90'
                              END
                              EXEC(@SQL)
                            END";

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception)
                {
                }

                ReportLogger("处理状态: 处理数据库兼容级别...完成");
                #endregion

                #region 替换Sql
                ReportStatus("处理状态: 正在执行升级脚本...");

                // All script files share the transaction from DbHelper.BeginTransaction. Files
                // other than .sql are not executed but are still counted and logged.
                var tran = DbHelper.BeginTransaction(connectionString);
                try
                {
                    int testSqlLinesCountTotle = 0;
                    StringBuilder sbText = new StringBuilder();
                    foreach (DirectoryInfo d in result.Values)
                    {
                        FileInfo[] sqlFiles = d.GetFiles();
                        var sqlFilesArray = from f in sqlFiles orderby f.Name select f;
                        foreach (FileInfo f in sqlFilesArray)
                        {
                            // An error from one file is shown in a message box and then passed to
                            // the rollback below, so no later file runs and nothing is committed.
                            try
                            {
                                if (f.Extension.ToLower().Equals(".sql"))
                                {
                                    // Folders named DataTransferSql (any case) pass
                                    // Global.SqlCmdTimeout to ExecuteSqlFile; all other folders
                                    // pass 180.
                                    if (d.Name.Equals("DataTransferSql", StringComparison.OrdinalIgnoreCase))
                                    {
                                        DbHelper.ExecuteSqlFile(tran, f.FullName, Global.SqlCmdTimeout);
                                    }
                                    else
                                    {
                                        DbHelper.ExecuteSqlFile(tran, f.FullName, 180);
                                    }
                                }

                                testSqlLinesCountTotle++;
                                sbText.AppendLine(f.FullName);

                                // Every tenth file, the buffered names are logged in reverse
                                // order. Since ReportLogger puts each block on top, the most
                                // recently run file appears first, like the rest of the log.
                                if (testSqlLinesCountTotle % 10 == 0)
                                {
                                    string[] tmpText = sbText.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    string reportText = string.Join("\r\n", Enumerable.Reverse(tmpText).ToArray());
                                    ReportLogger(reportText);
                                    ReportPercentProcess("");
                                    sbText.Clear();
                                }
                                // Files in the last partial block are logged one at a time. With
                                // 23 files the bounds are 20 and 30, so files 21, 22 and 23 each
                                // flush the buffer; with exactly 20 files, no file falls into this
                                // range.
                                if (testSqlLinesCountTotle > ((sqlLinesTotleCount / 10) * 10) && testSqlLinesCountTotle < ((1 + (sqlLinesTotleCount / 10)) * 10))
                                {
                                    ReportLogger(sbText.ToString());
                                    ReportPercentProcess("");
                                    sbText.Clear();
                                }
                            }
                            catch (Exception err)
                            {
                                MessageBox.Show(err.Message);
                                throw;
                            }
                        }
                    }
                    // The commit happens only after every folder has run. Any error rolls back all
                    // scripts, is shown, and returns before WriteVersionLog.
                    tran.Commit();
                }
                catch (Exception err)
                {
                    tran.Rollback();
                    MessageBox.Show(err.Message);
                    return;
                }
                #endregion

            }
            ProtectorUtil.Log(String.Format("数据库[{0}]升级完成", siteInfo.databaseName));
            try
            {
                // The version log insert runs outside the script transaction, and a failure there
                // is ignored.
                WriteVersionLog(siteInfo);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 递归遍历完成升级包的排序(升级包的目录广度优先)
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="sqlParentFolderName"></param>
        /// <param name="sqls"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private Dictionary<string, DirectoryInfo> BFSSort(Dictionary<string, DirectoryInfo> dic, string sqlParentFolderName, SortedDictionary<string, DirectoryInfo> sqls, int level = 0)
        {
            if (level > 10)//递归不能无限等级,若大于10级可能出错(一般很少出现)
                return dic;

            //获取当前等级的升级包文件夹: 路径长度不小于根目录, 且路径层数与根目录之差等于当前等级
            //eg: value:D:\evmetor_install\updates\SQlyy\hyk7\hyk7-jiangsu
            var enumFilterWithSpecifyLevel = (from t in sqls
                                              where (t.Value.FullName.Length - sqlParentFolderName.Length >= 0)
                                              && t.Value.FullName.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Length - sqlParentFolderName.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Length == level
                                              orderby t.Key
                                              select t);

            if (enumFilterWithSpecifyLevel.Any())
            {
                //当前等级下的目录容器进行赋值
                foreach (var s in enumFilterWithSpecifyLevel)
                {
                    if (!dic.ContainsKey(s.Key))
                    {
                        dic.Add(s.Key, s.Value);// eg: sqlyy\01
                    }
                }

                //递归下一等级的文件夹: eg: sqlyy - 0, sqlyy\01 - 1, sqlyy\02 - 2 依次进行递归
                foreach (var s in enumFilterWithSpecifyLevel)
                {
                    BFSSort(dic, sqlParentFolderName, sqls, ++level);
                }
            }
            return dic;
        }

        //获取升级包下面所有需要升级的包文件夹 eg:
        //D:\evmetor_install\updates\SQlyy
        //D:\evmetor_install\updates\SQlyy\hyk7
        //D:\evmetor_install\updates\SQlyy\hyk7\hyk7-jiangsu
        private SortedDictionary<string, DirectoryInfo> GetAllUpgradeSQL(SortedDictionary<string, DirectoryInfo> sortedDictionary, DirectoryInfo directoryInfo, int level = 0)
        {
            // Depth-first walk that adds the folder itself and then each subfolder, keyed by full
            // path, into a sorted dictionary. The start folder is level 0, and folders deeper than
            // level 10 are not added.
            if (level > 10) return sortedDictionary;
            DirectoryInfo[] ArrDir = directoryInfo.GetDirectories();
            sortedDictionary.Add(directoryInfo.FullName, directoryInfo);
            if (ArrDir.Count() > 0)
            {
                for (int i = 0; i < ArrDir.Length; i++)
                {
                    var sub_directoryInfo = ArrDir[i];
                    GetAllUpgradeSQL(sortedDictionary, sub_directoryInfo, level + 1);
                }
            }
            return sortedDictionary;
        }
        /// <summary>
        /// 检查Web.config的程序集绑定配置,需要时用内置配置替换
        /// </summary>
        public void UpdateWebConfig(object obj)
        {
            // Checks the root Web.config and ServerAPI\Web.config of a site install. Their runtime
            // and startup sections are replaced from embedded copies when the binding list lacks
            // Castle.Core, or when the Newtonsoft.Json redirect's newVersion lacks 12.0.0.0.
            // Afterwards the Resource\Temp folder under the install is deleted.
            SiteConfigInfo siteInfo = (SiteConfigInfo)obj;
            var strInstallPath = siteInfo.strInstallPath;
            //主业务网站
            var bsWebConfigPath = Path.Combine(strInstallPath, "Web.config");
            if (File.Exists(bsWebConfigPath))
            {
                //判断是否需要更新Web.config
                bool matchResult = false;
                XmlDocument doc = new XmlDocument();
                // Setting XmlResolver to null stops the loader from fetching external DTDs or
                // entities.
                doc.XmlResolver = null;
                doc.Load(bsWebConfigPath);
                XmlElement root = doc.DocumentElement;
                XmlNode runtimeNode = root.SelectSingleNode("//configuration/runtime");

                // Reads the element children of the runtime section's first child. A file without
                // a runtime section throws here, and the exception reaches UpgradeSingleSite's
                // catch.
                var assemblyResult = runtimeNode.FirstChild.ChildNodes.OfType<XmlElement>().ToList();
                var assemblyIdentities = assemblyResult.Select(s => s.GetElementsByTagName("assemblyIdentity").OfType<XmlElement>().FirstOrDefault()).OfType<XmlElement>().ToList();
                var matchNode = assemblyIdentities.Exists(e => e.Attributes["name"].Value == "Castle.Core");
                if (!matchNode) matchResult = true;
                if (!matchResult)
                {
                    foreach (var t in assemblyResult)
                    {
                        if (t.HasChildNodes)
                        {
                            var childNodes = t.ChildNodes.OfType<XmlElement>().ToList();
                            //dependentAssembly --> assemblyIdentity
                            //dependentAssembly --> bindingRedirect
                            if (childNodes != null && childNodes.Count > 1)
                            {
                                if (childNodes[0].Attributes["name"].Value == "Newtonsoft.Json")
                                {
                                    if (!childNodes[1].Attributes["newVersion"].Value.ToString().Contains("12.0.0.0"))
                                    {
                                        matchResult = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                if (matchResult)
                {
                    UpdateConfig(doc, bsWebConfigPath);
                }
            }
            //服务端API
            var serverAPIConfigPath = Path.Combine(strInstallPath, "ServerAPI", "Web.config");
            if (File.Exists(serverAPIConfigPath))
            {
                //判断是否需要更新Web.config
                bool matchResult = false;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(serverAPIConfigPath);
                XmlElement root = doc.DocumentElement;
                XmlNode runtimeNode = root.SelectSingleNode("//configuration/runtime");

                var assemblyResult = runtimeNode.FirstChild.ChildNodes.OfType<XmlElement>().ToList();
                var assemblyIdentities = assemblyResult.Select(s => s.GetElementsByTagName("assemblyIdentity").OfType<XmlElement>().FirstOrDefault()).OfType<XmlElement>().ToList();
                var matchNode = assemblyIdentities.Exists(e => e.Attributes["name"].Value == "Castle.Core");
                if (!matchNode) matchResult = true;
                if (!matchResult)
                {
                    foreach (var t in assemblyResult)
                    {
                        if (t.HasChildNodes)
                        {
                            var childNodes = t.ChildNodes.OfType<XmlElement>().ToList();
                            if (childNodes != null && childNodes.Count > 1)
                            {
                                if (childNodes[0].Attributes["name"].Value == "Newtonsoft.Json")
                                {
                                    if (!childNodes[1].Attributes["newVersion"].Value.ToString().Contains("12.0.0.0"))
                                    {
                                        matchResult = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                if (matchResult)
                {
                    UpdateServerApiConfig(doc, serverAPIConfigPath);
                }
            }

            //升级完成后删除相关的程序更新包
            var updateFilePath = Path.Combine(strInstallPath, "Resource", "Temp");//文件路径
            if (Directory.Exists(updateFilePath))
            {
                // Resource\Temp under the install folder is deleted, with everything in it, on
                // every run.
                Directory.Delete(updateFilePath, true);
            }
        }

        /// <summary>
        /// 缺省替换Web.Config配置
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="configFile"></param>
        private static void UpdateConfig(XmlDocument doc, string configFile)
        {
            var bwwwconfig = new XmlDocument();
            // The embedded resource name is the default namespace plus the file name. Renaming
            // web_config.renbenor changes it, GetManifestResourceStream then returns null, and Load
            // throws.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EVMETOR.UpgradeTool.web_config.renbenor"))
            {
                bwwwconfig.Load(stream);
            }
            // Only the inner XML of runtime and startup is copied from the embedded file. Each
            // section is replaced only when both documents have it, other sections are left alone,
            // and the file is saved even if neither section changed.
            var runtimeBack = bwwwconfig.DocumentElement.SelectSingleNode("//configuration/runtime");
            var runtimeConfig = doc.DocumentElement.SelectSingleNode("//configuration/runtime");

            if (runtimeBack != null && runtimeConfig != null)
            {
                runtimeConfig.InnerXml = runtimeBack.InnerXml;
            }

            //2020-09-21 升级节点
            var startupBack = bwwwconfig.DocumentElement.SelectSingleNode("//configuration/startup");
            var startupConfig = doc.DocumentElement.SelectSingleNode("//configuration/startup");

            if (startupBack != null && startupConfig != null)
            {
                startupConfig.InnerXml = startupBack.InnerXml;
            }

            doc.Save(configFile);
        }

        private static void UpdateServerApiConfig(XmlDocument doc, string configFile)
        {
            var bwwwconfig = new XmlDocument();
            // Same section copy as UpdateConfig, from the embedded ServerAPI configuration; its
            // resource name follows the same namespace-plus-file-name rule.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EVMETOR.UpgradeTool.branchserverapi_config.renbenor"))
            {
                bwwwconfig.Load(stream);
            }
            var runtimeBack = bwwwconfig.DocumentElement.SelectSingleNode("//configuration/runtime");
            var runtimeConfig = doc.DocumentElement.SelectSingleNode("//configuration/runtime");

            if (runtimeBack != null && runtimeConfig != null)
            {
                runtimeConfig.InnerXml = runtimeBack.InnerXml;
            }
            //2020-09-21 升级节点
            var startupBack = bwwwconfig.DocumentElement.SelectSingleNode("//configuration/startup");
            var startupConfig = doc.DocumentElement.SelectSingleNode("//configuration/startup");

            if (startupBack != null && startupConfig != null)
            {
                startupConfig.InnerXml = startupBack.InnerXml;
            }
            doc.Save(configFile);
        }

        /// <summary>
        /// 清空门店update目录下的子目录,并解压最新的客户端发布包
        /// </summary>
        /// <param name="obj"></param>
        public void ClearPos(object obj)
        {
            try
            {
                SiteConfigInfo siteInfo = (SiteConfigInfo)obj;
                var dataRecyclePath = Path.Combine(Global.clientPath, "update");

                if (!Directory.Exists(dataRecyclePath))
                    return;

                DirectoryInfo dataRecycleFolder = new DirectoryInfo(Path.Combine(Global.clientPath, "update"));
                var dataRecycleSubs = dataRecycleFolder.GetDirectories();
                if (dataRecycleSubs != null && dataRecycleSubs.Length > 0)
                {
                    dataRecycleSubs.ToList().ForEach(x => Directory.Delete(x.FullName, true));
                }

                //find release zip in update folder
                var filter = "client" + "*.zip";
                string[] result = Directory.GetFiles(dataRecycleFolder.FullName, filter, SearchOption.TopDirectoryOnly);

                if (result.Count() <= 0)
                {
                    return;
                }

                // The version text is the file name without extension, lower-cased, with "client"
                // removed. Names that AppVersion.TryParse rejects drop out. The newest version is
                // chosen by PublishDate, then No, both descending.
                AppVersion[] files = (from f in result
                                      let v = AppVersion.TryParse(Path.GetFileNameWithoutExtension(f).ToLower().Replace("client", ""), false)
                                      where v != null
                                      orderby v.PublishDate descending, v.No descending
                                      select v).ToArray();

                AppVersion latestVersion = files.FirstOrDefault();
                if (latestVersion == null)
                {
                    return;
                }

                var version = latestVersion.ToString();
                var extractPath = Path.Combine(Path.Combine(Global.clientPath, "update"), "client");
                if (!Directory.Exists(extractPath))
                {
                    Directory.CreateDirectory(extractPath);
                }
                extractPath = Path.Combine(extractPath, version);
                // The subfolder sweep above removes update\client, so when that sweep succeeded
                // the version folder is always missing here and the package is unpacked.
                if (!Directory.Exists(extractPath))
                {
                    string errMsg = string.Empty;
                    var success = DecompressPackage("client", version, ref errMsg);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 解压升级包
        /// </summary>
        /// <param name="product"></param>
        /// <param name="version"></param>
        private bool DecompressPackage(string product, string version, ref string errMsg)
        {
            try
            {

                var zipFileName = String.Format("{0}{1}.zip", product, version);
                zipFileName = Path.Combine(Path.Combine(Global.clientPath, "update"), zipFileName);

                if (!File.Exists(zipFileName))
                {
                    errMsg = "此版本的升级包不存在";
                    return false;
                }


                var zipHelper = new EVMETOR.Utility.ZipHelper();
                var tempPath = Path.Combine(Path.Combine(Global.clientPath, "update"), product, version);

                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                bool result = zipHelper.UnZipFile(zipFileName, tempPath, "");
                if (!result)
                {
                    errMsg = "获取升级包内容失败";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
        #endregion



        #region  IIS
        /// <summary>
        /// 关闭IIS
        /// </summary>
        /// <returns></returns>
        private void StopIIS()
        {
            // Stops the w3svc service through Global.StopService. A failure is only logged, and
            // the caller sets IISStoped either way.
            ReportLogger("停止IIS服务...");
            try
            {
                Global.StopService("w3svc");
                ReportLogger("停止IIS服务已成功...");
            }
            catch (Exception err)
            {
                ReportLogger("停止IIS服务失败...");
                ReportLogger(err.Message.ToString());
                ReportLogger("已中止升级...");
            }
        }
        /// <summary>
        /// 重启IIS服务
        /// </summary>
        private void RestartIIS()
        {
            ReportLogger("启动IIS服务...");
            try
            {
                // Starts w3svc through Global.StartService; a failure is only logged.
                Global.StartService("w3svc");
                ReportLogger("启动IIS服务已成功...");
            }
            catch (Exception err)
            {
                ReportLogger("启动IIS服务失败...");
                ReportLogger(err.Message.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 写升级日志
        /// </summary>
        public void WriteVersionLog(SiteConfigInfo config)
        {
            // Reads DataBase_Version from the system parameter table after the scripts have run.
            // It then inserts an upgrade row into the journal with that version and the deployment
            // flags; single quotes in the message are doubled so they stay inside the N'' literal.
            var objResult = DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString,
                "SELECT vch_value FROM dbo.selrofen_sys_parameter WHERE vch_parameter = 'DataBase_Version'");
            var currentVersion = objResult != null ? objResult.ToString() : "";
            var newVersionMsg = $"当前升级新版本:{currentVersion} ,是否分离部署升级:{Global.IsUpdateFLBS},是否升级web:{Global.IsUpdateWeb},是否升级许可服务:{Global.IsUpdateXK}";
            string sql = string.Format(@"INSERT INTO dbo.t_sys_journal
(
    vch_module,
    vch_function,
    vch_description,
    vch_billtype,
    vch_billno,
    vch_operid,
    vch_powerid,
    dt_operdate,
    vch_computer
)
VALUES
('系统', --vch_module - varchar(20)
    '升级', --vch_function - varchar(20)
    N'{0}', --vch_description - nvarchar(1000)
    'Upgrade', --vch_billtype - varchar(100)
    '0000', --vch_billno - varchar(100)
    '0000', --vch_operid - varchar(6)
    '', --vch_powerid - varchar(6)
    GETDATE(), --dt_operdate - datetime
    '127.0.0.1'-- vch_computer - varchar(20)
)", newVersionMsg.Replace("'", "''"));
            // The insert goes through ExecuteScalar with the same connection string, outside any
            // transaction.
            DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString, sql);
        }
    }
}

/*
 * Asks a remote version service whether a newer build exists and, when one does, starts an
 * external updater executable from the startup folder with the download URL and app code as
 * arguments. CheckAndUpgrade is the interactive path: it may prompt, block on open temporary
 * orders, and exit this process after launching the updater. CheckAndAutoDownload and AutoUpgrade
 * form a quiet two-step path: the first starts the updater in download mode when no staged zip
 * exists, and the second starts it in update mode once that zip is present. CheckAndTip,
 * CheckServerVersion and CheckUpdateVersion only compare versions and warn or report. All of them
 * share the updater name and CompareVersion, and most swallow every exception and simply give up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using System.Diagnostics;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using System.IO;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Reflection;

namespace Evmetor.Client.WinApps.POS.SysBase.Com
{
    public class SysUpgradeTool
    {
        /// <summary>
        /// Updater process name without the ".exe" suffix; used both to find running updater
        /// processes and, with the suffix added, to build its path under the startup folder.
        /// </summary>
        private static readonly string _updateAppName = "Evmetor.Client.WinApps.POS.SmartUpdatePro";
        /// <summary>
        /// isShowMsg shows a prompt when already current; _ctl is used only to measure the dialog
        /// text height; isShowConfrim forces the Yes/No dialog; ibLogin takes the tenant from the
        /// current login; isCheckTemporaryOrder blocks the upgrade while temporary orders are open.
        /// </summary>
        public static void CheckAndUpgrade(bool isShowMsg = false, Control _ctl = null,bool isShowConfrim= false,bool ibLogin=false, bool isCheckTemporaryOrder = false)
        {
            if (!SysTool.TestLocalConnection())
                return;
            // IsAppUpdating kills any running updater first and returns false only if that fails,
            // so a leftover updater process is ended rather than causing a skip.
            if (!IsAppUpdating())
                return;
            string url = string.Empty;
            bool isUpgrade = false;
            // Staging folder for a newer updater executable; when no upgrade is launched, the end
            // of this method copies it into place and deletes the folder.
            string str = Application.StartupPath + "\\downloadtemp\\";
            var myOS = System.Environment.OSVersion;
            try
            {
                if (!SysCreateDb.TestNpgsql())
                    return;
                // Defaults to the last stored tenant, because at startup there may be no login
                // yet; ibLogin switches to the logged-in operator's tenant.
                string lastLoginTenant = SystemParmProxy.GetValue("LastLoginTenant", "", 0, null, null);
                if (ibLogin)
                {
                    lastLoginTenant = SysEnvironment.LoginData.OperatorData.TenantCode;
                }
                ApiRequest request = new ApiRequest() { AppName = SysConfig._AppName, TenantCode = lastLoginTenant, AppVersion = SysConfig.Version };
                HttpResult result = SysHttpHelper.Post(SysConfig.API_APKVERSION, JsonConvert.SerializeObject(request), true);
                // A transport error leaves isUpgrade false, so the flow falls through to the
                // staging-folder cleanup instead of returning.
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    isUpgrade = false;
                }
                else
                {
                    var respon = JsonConvert.DeserializeObject<JObject>(result.Data);
                    // A missing key makes the indexer return null and ToString throw, which the
                    // outer catch swallows; a non-zero code returns without the cleanup step.
                    if (respon["Code"].ToString() != "0")
                        return;
                    if (respon["Version"] == null || string.IsNullOrEmpty(respon["Version"].ToString()))
                    {
                        isUpgrade = false;
                    }
                    else if (bool.Parse(respon["Inreviewing"].ToString()))
                    {
                        // A build still in review is installed straight away, with no version
                        // comparison, prompt or temporary-order check.
                        isUpgrade = true;
                        url = respon["URL"].ToString();
                    }
                    else
                    {
                        GLog.Instance.WriteLog(string.Format(@"版本：{0}，升级检查返回,_respon:{1}", SysConfig.Version, JsonConvert.SerializeObject(respon)), GLogEnum.PosActive);
                        SaleOrderProxy _saleProxy = new SaleOrderProxy();
                        if (CompareVersion(SysConfig.Version, respon["Version"].ToString()) < 0)
                        {
                            if (isCheckTemporaryOrder && CompareVersion("1.0.44.0", respon["Version"].ToString()) < 0)
                            {
                                var countRexult = _saleProxy.GetTemporaryOrderCount(SysEnvironment.LoginData.OperatorData?.TenantId ?? 0);
                                if ((countRexult?.Data ?? 0) > 0)
                                {
                                    SysUIAssistor.ShowPromptWithOffset("桌台还有未结台的暂结记录，请先操作结台！", "", 30, null);
                                    return;
                                }
                            }
                            // Forced case: the server flags the local build as abnormal or the
                            // local version is below MinVersion; the user is only informed, with
                            // no option to decline.
                            if (bool.Parse(respon["IsAbnormalVersion"].ToString()) || CompareVersion(SysConfig.Version, respon["MinVersion"].ToString()) < 0)
                            {
                                if (CompareVersion(respon["MinVersion"].ToString(), "1.0.44.0") > 0)
                                {
                                    var countRexult = _saleProxy.GetTemporaryOrderCount(SysEnvironment.LoginData.OperatorData?.TenantId ?? 0);
                                    if ((countRexult?.Data ?? 0) > 0)
                                    {
                                        GLog.Instance.WriteLog(string.Format(@"版本：{0}，升级检查存在未结台数据", SysConfig.Version), GLogEnum.PosActive);
                                        SysUIAssistor.ShowPromptWithOffset($"系统无法自动升级[{respon["MinVersion"].ToString()}]", "桌台还有未结台的暂结记录，请先操作结台！", 0, null);
                                        return;
                                    }
                                }
                                SysUIAssistor.ShowPromptWithOffset("系统升级提示", "您当前使用的软件版本过低，为了让您有更好的体验，点击[关闭]后将为您升级到v" + respon["MinVersion"] + "版本来使用！");
                            }
                            else
                            {
                                string msg = respon["Message"].ToString();
                                // The escaped pair "\\r\\n" is replaced before the single escapes
                                // so it becomes one line break rather than two; colons also become
                                // line breaks and all spaces are removed, e.g. "a: b" becomes
                                // "a\r\nb".
                                msg = msg
                                    .Replace("\\r\\n", "\r\n")
                                    .Replace("\\r", "\r\n")
                                    .Replace("\\n", "\r\n")
                                    .Replace(":", "\r\n")
                                    .Replace(" ", "");
                                // Falls back to 450 when no control is given; otherwise 200 plus
                                // the measured height of the message text.
                                int height = 450;
                                using (Font font = new Font("微软雅黑", 12))
                                {
                                    if (_ctl != null)
                                    {
                                        using (Graphics g = _ctl.CreateGraphics())
                                        {
                                            height = 200 + (int)g.MeasureString(msg, font).Height;
                                        }
                                    }

                                    // With isShowConfrim false and AutoUpgrade not "Y", the first
                                    // condition is true and the method returns silently with no
                                    // dialog; in every other case the Yes/No dialog is shown and
                                    // Cancel aborts.
                                    if ((isShowConfrim == false && SystemParmProxy.GetValue("AutoUpgrade", "N") != "Y") || SysUIAssistor.ShowYesNo(@"检测到新的版本(v" + respon["Version"] + "" + "" + ")，请确定是否下载更新。\r\n" + msg, 0, height, font) == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                }
                            }
                            // Reached from both the forced branch and a confirmed dialog.
                            isUpgrade = true;
                            url = respon["URL"].ToString();
                        }
                        else if (isShowMsg)
                        {
                            // Only shown when the caller asked; otherwise an up-to-date result is
                            // silent.
                            SysUIAssistor.ShowPromptWithOffset("已经是最新版本！", "");
                            isUpgrade = false;
                        }
                    }
                }
                if (isUpgrade)
                {
                    // A missing updater shows a message and returns before the staging cleanup.
                    if (!File.Exists(string.Format(@"{0}{1}{2}", Application.StartupPath, @"\", _updateAppName + ".exe")))
                    {
                        MessageBox.Show(string.Format(@"自动升级程序{0}不存在！", _updateAppName + ".exe"));
                        return;
                    }

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = _updateAppName + ".exe";
                    // Quotes are stripped from the URL and it is then wrapped in quotes so it
                    // stays one argument even with spaces; the app code is the second argument.
                    startInfo.Arguments = string.Format("\"{0}\" {1}", url.Replace("\"", ""), SysConfig.AppCode);
                    startInfo.WorkingDirectory = Application.StartupPath + @"\";
                    // When TryDou reads at least 6.2 from the OS version string (6.2 is also its
                    // fallback), the updater is started with the RunAs verb for elevation.
                    if (StringTool.TryDou(myOS.ToString(), 6.2) >= 6.2)
                    {
                        startInfo.Verb = "RunAs";
                    }
                    Process.Start(startInfo);
                    GLog.Instance.WriteLog(string.Format(@"自动升级，退出系统[{0}]", SysConfig.Version), GLogEnum.OperateLog);
                    // After the updater starts, the message loop and application are told to end,
                    // and Kill ends the process even if Exit returns.
                    Application.ExitThread();
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }
                // Reached only when no upgrade was launched: a staged updater executable
                // overwrites the current one and the staging folder is removed; any IO failure is
                // ignored.
                try
                {
                    string _sourceFilePath = Application.StartupPath + @"\" + _updateAppName + ".exe";
                    string _targetFilePath = str + @"\" + _updateAppName + ".exe";
                    if (File.Exists(_targetFilePath))
                    {
                        File.Copy(_targetFilePath, _sourceFilePath, true);
                    }
                    if (Directory.Exists(str))
                    {
                        Directory.Delete(str, true);
                    }
                }
                catch
                {

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Queries the beta version endpoint with the logged-in tenant and only shows a
        /// stop-and-relogin prompt when the forced conditions hold; it never launches the updater.
        /// </summary>
        public static void CheckAndTip()
        {
            if (!SysTool.TestLocalConnection())
                return;
            if (!IsAppUpdating())
                return;

            try
            {
                if (!SysCreateDb.TestNpgsql())
                    return;
                string lastLoginTenant = SystemParmProxy.GetValue("LastLoginTenant", "", 0);
                ApiRequest request = new ApiRequest() { AppName = SysConfig._AppName, TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode, AppVersion = SysConfig.Version };
                HttpResult result = SysHttpHelper.Post(SysConfig.API_APKGETBETAVERSION, JsonConvert.SerializeObject(request), true);
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    return;
                }
                var respon = JsonConvert.DeserializeObject<JObject>(result.Data);
                if (respon["Code"].ToString() != "0")
                    return;
                if (respon["Version"] == null || string.IsNullOrEmpty(respon["Version"].ToString()))
                {
                    return;
                }
                if (CompareVersion(SysConfig.Version, respon["Version"].ToString()) < 0)
                {
                    if (bool.Parse(respon["IsAbnormalVersion"].ToString()) || CompareVersion(SysConfig.Version, respon["MinVersion"].ToString()) < 0)
                    {
                        SysUIAssistor.ShowPrompt("系统", " 当前系统进行自动升级，请停止业务操作，退出系统重新登录!", 0, 0, 0, null, false, null, true, System.Drawing.ContentAlignment.MiddleCenter);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reads the main cashier server's version over HTTP and warns when it differs; a null
        /// result makes CompareVersion throw, which is caught, so no warning is shown.
        /// </summary>
        public static void CheckServerVersion(string ServerIp, int ServerPort)
        {
            try
            {

                var result = SysHttpHelper.Get<object>($"http://{ServerIp}:{ServerPort}/cy/ServerVersion");
                string version = result?.ToString();
                if (CompareVersion(SysConfig.Version, version) != 0)
                {
                    SysUIAssistor.ShowPrompt("提示", "检测本地版本(v" + SysConfig.Version + ")和主收银版本(v" + version + ")不一致，请安装和主收银一致的版本。", 0, 0, 0, null, false, null, true, System.Drawing.ContentAlignment.MiddleCenter);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True when the updater executable's assembly version is at least the given version; a
        /// missing or unreadable file gives false.
        /// </summary>
        public static bool CheckUpdateVersion(string version)
        {
            try
            {
                var pattern = AssemblyName.GetAssemblyName(Application.StartupPath + @"\" + _updateAppName + ".exe");
                return CompareVersion(pattern.Version.ToString(), version) >= 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 是否正在更新
        /// </summary>
        /// <returns></returns>
        public static bool IsUpdating()
        {
            try
            {
                // Unlike IsAppUpdating, this only checks and never kills; an error reports true so
                // callers treat an unknown state as busy.
                return Process.GetProcessesByName(_updateAppName).Length > 0;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Background path with no UI: if a newer version exists, starts the updater with a third
        /// argument "CYAutoDownload" and keeps this process running.
        /// </summary>
        public static void CheckAndAutoDownload()
        {
            if (!SysTool.TestLocalConnection())
                return;
            if (IsUpdating())
                return;
            // A staged zip means a download has already finished, so no new one is started;
            // AutoUpgrade is the step that consumes it.
            if (File.Exists(Application.StartupPath + "\\autodownloadtemp\\epicure_upgrade.zip"))
                return;
            string url = string.Empty;
            bool isUpgrade = false;
            try
            {
                if (!SysCreateDb.TestNpgsql())
                    return;
                ApiRequest request = new ApiRequest()
                {
                    AppName = SysConfig._AppName,
                    TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                    AppVersion = SysConfig.Version
                };
                // Same request and response checks as CheckAndUpgrade, but without review,
                // forced-version or temporary-order handling.
                HttpResult result = SysHttpHelper.Post(SysConfig.API_APKVERSION, JsonConvert.SerializeObject(request), true);
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    isUpgrade = false;
                }
                else
                {
                    var respon = JsonConvert.DeserializeObject<JObject>(result.Data);
                    if (respon["Code"].ToString() != "0")
                        return;
                    if (respon["Version"] == null || string.IsNullOrEmpty(respon["Version"].ToString()))
                    {
                        isUpgrade = false;
                    }
                    else if (CompareVersion(SysConfig.Version, respon["Version"].ToString()) < 0)
                    {
                        isUpgrade = true;
                        url = respon["URL"].ToString();
                    }
                    else
                    {
                        isUpgrade = false;
                    }
                }
                if (isUpgrade)
                {
                    if (!File.Exists(string.Format(@"{0}{1}{2}", Application.StartupPath, @"\", _updateAppName + ".exe")))
                    {
                        // A missing updater is skipped silently here, unlike the message box in
                        // CheckAndUpgrade.
                        return;
                    }
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = _updateAppName + ".exe";
                    startInfo.Arguments = string.Format("\"{0}\" {1} {2}", url.Replace("\"", ""), SysConfig.AppCode, "CYAutoDownload");
                    startInfo.WorkingDirectory = Application.StartupPath + @"\";
                    if (StringTool.TryDou(Environment.OSVersion.ToString(), 6.2) >= 6.2)
                    {
                        startInfo.Verb = "RunAs";
                    }
                    Process.Start(startInfo);
                    GLog.Instance.WriteLog(string.Format(@"正在启动自动下载程序"), GLogEnum.OperateLog);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts the updater in "CYAutoUpdate" mode with "1" in the URL slot, only when a zip is
        /// staged and no updater is running; this process is not exited here.
        /// </summary>
        public static void AutoUpgrade()
        {
            if (IsUpdating())
                return;
            if (!File.Exists(Application.StartupPath + "\\autodownloadtemp\\epicure_upgrade.zip"))
                return;
            try
            {
                if (!File.Exists(string.Format(@"{0}{1}{2}", Application.StartupPath, @"\", _updateAppName + ".exe")))
                {
                    return;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = _updateAppName + ".exe";
                startInfo.Arguments = string.Format(@"{0} {1} {2}", "1", SysConfig.AppCode, "CYAutoUpdate");
                startInfo.WorkingDirectory = Application.StartupPath + @"\";
                if (StringTool.TryDou(Environment.OSVersion.ToString(), 6.2) >= 6.2)
                {
                    startInfo.Verb = "RunAs";
                }
                Process.Start(startInfo);
                GLog.Instance.WriteLog(string.Format(@"正在启动自动更新程序"), GLogEnum.OperateLog);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repeatedly kills the first updater process found, waits for it to exit and queries again
        /// until none remain; DoEvents keeps the UI pumping between kills. Returns true once none
        /// remain, false if any step throws.
        /// </summary>
        private static bool IsAppUpdating()
        {
            try
            {
                var ar = Process.GetProcessesByName(_updateAppName);
                while (ar.Length > 0)
                {
                    Application.DoEvents();
                    ar[0].Kill();
                    ar[0].WaitForExit();
                    ar[0].Close();
                    ar = Process.GetProcessesByName(_updateAppName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares dot-separated versions part by part as integers and returns 1, -1 or 0, so
        /// "1.0.10" is greater than "1.0.9". An unparsable part in either string returns -1
        /// whatever the order.
        /// </summary>
        private static int CompareVersion(string ver1, string ver2)
        {
            string[] v1 = ver1.Split('.');
            string[] v2 = ver2.Split('.');
            for (var i = 0; i < v1.Length; i++)
            {
                // Extra parts in ver1 always make it greater, even zeros: "1.0.0" against "1.0"
                // gives 1, while the reverse gives 0 through the loop below.
                if (i >= v2.Length)
                {
                    return 1;
                }
                var v1Num = 0;
                var v2Num = 0;
                var v1parsed = int.TryParse(v1[i], out v1Num);
                var v2parsed = int.TryParse(v2[i], out v2Num);
                if (!v1parsed || !v2parsed)
                {
                    return -1;
                }
                if (v1Num > v2Num)
                {
                    return 1;
                }
                if (v1Num < v2Num)
                {
                    return -1;
                }

            }
            // Parts that only ver2 has must all be zero for equality; any non-zero or unparsable
            // part makes ver1 smaller.
            for (var i = v1.Length; i < v2.Length; i++)
            {
                var v2Rest = 0;
                if (!int.TryParse(v2[i], out v2Rest) || v2Rest != 0)
                {
                    return -1;
                }
            }
            return 0;
        }
    }
}

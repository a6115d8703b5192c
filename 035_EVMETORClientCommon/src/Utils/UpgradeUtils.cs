/*
 * Talks to the update server over HTTP GET and drives the client's self-update. Every request path
 * sits under UpgradeService/ and resolves against the static UpdateBaseAddress, which is filled
 * lazily from ClientConfig but reset by CheckUpdate on each call. Text endpoints go through
 * InovkeUpdateService, while DownloadFile reads raw bytes. CheckUpdate compares the stored,
 * running and server versions, picks a normal or patch upgrade, checks that the server port is
 * reachable, then launches the external updater and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using EVMETOR.Core;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;
using Newtonsoft.Json;
using System.Windows.Forms;
using EVMETOR.Client.Common.Business;

namespace EVMETOR.Client.Common.Utils
{
    public class UpgradeUtils
    {
        private static string _UpdateCachePath = "";
        private static string _DownRenbenorFile = "";
        /// <summary>
        /// 升级服务器的地址
        /// </summary>
        public static Uri UpdateBaseAddress { get; set; }

        /// <summary>
        /// Normalises the path, resolves it against the base address and returns the whole response
        /// body as text. For example "CheckLastVersion?product=x" and "/CheckLastVersion?product=x"
        /// both become "UpgradeService/CheckLastVersion?product=x". Under RFC 3986 resolution, a
        /// base address without a trailing slash has its last segment replaced. Errors from
        /// GetResponse, such as non-success statuses raised as WebException, are not caught here.
        /// </summary>
        internal static string InovkeUpdateService(string relativeUrl)
        {
            if (!relativeUrl.StartsWith("UpgradeService", StringComparison.CurrentCultureIgnoreCase))
            {
                relativeUrl = string.Format("UpgradeService{0}{1}", relativeUrl.StartsWith("/") ? string.Empty : "/", relativeUrl);
            }
            if (UpdateBaseAddress == null)
            {
                UpdateBaseAddress = new Uri(ClientConfig.Current.UpdateServiceAddress);
            }
            Uri url = new Uri(UpdateBaseAddress, relativeUrl);
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;//创建HttpWebRequest对象.
            //设置请求方式为GET
            request.Method = "GET";
            //激活长连接 Connection: keep-alive
            request.KeepAlive = true;
            request.ContentType = "application/json";
            //表单数据提交长度
            request.ContentLength = 0;
            string result = "";
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                Stream responseStream = response.GetResponseStream();
                using (StreamReader sr = new StreamReader(responseStream))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// Treats the reply as a JSON string that holds JSON. All backslashes are removed and one
        /// surrounding quote pair is stripped, so "{\"a\":\"1\"}" becomes {"a":"1"} before Json.NET
        /// deserialises it. Backslashes inside values are lost as well.
        /// </summary>
        public static Dictionary<string, string> GetPatchFilesInfo(string product)
        {
            string versionResult = InovkeUpdateService(string.Format("GetPatchFilesInfo?product={0}", product));
            versionResult = versionResult.Replace("\\", "");
            if (versionResult.StartsWith("\""))
            {
                versionResult = versionResult.Substring(1);
            }
            if (versionResult.EndsWith("\""))
            {
                versionResult = versionResult.Substring(0, versionResult.Length - 1);
            }
            var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(versionResult);
            return result;
        }

        /// <summary>
        /// Always asks about the fixed product "client" and returns the raw reply, which
        /// CheckUpdate parses.
        /// </summary>
        public static string CheckLastServiceVersion()
        {
            var product = "client";
            var versionResult = InovkeUpdateService(string.Format("CheckLastServiceVersion?product={0}", product));
            return versionResult;
        }

        public static string CheckLastVersion(string product)
        {
            string versionResult = InovkeUpdateService(string.Format("CheckLastVersion?product={0}", product));
            return versionResult;
        }

        [System.Runtime.InteropServices.DllImportAttribute("Shell32.dll", EntryPoint = "ShellExecute")]
        private static extern int ShellExecute(System.IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);


        /// <summary>
        /// 自动升级
        /// </summary>
        /// <param name="resultCode"></param>
        /// <returns></returns>
        public static bool CheckUpdate(out String resultCode)
        {
            var sysid = ServiceProxy.Create<ISysParameterService>();
            resultCode = "Sucess";
            var updateServiceAddress = ClientConfig.Current.UpdateServiceAddress;
            var updateExecPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "EVMETOR.UpdaterNew.exe");
            UpdateBaseAddress = new Uri(updateServiceAddress);
            string curentAppVersion = "";
            // On first run no version is stored, so the running assembly version is used and
            // persisted for later comparisons.
            if (string.IsNullOrWhiteSpace(ClientConfig.Current.Version))
            {
                curentAppVersion = AppVersion.CurrentVersion.ToString();
                ClientConfig.Current.Version = curentAppVersion;
                ClientConfig.Current.SaveSetting("Version", curentAppVersion);
            }
            else
            {
                curentAppVersion = ClientConfig.Current.Version;
            }
            AppVersion clientCruVersion = AppVersion.TryParse(curentAppVersion, false);
            var serviceVersionStr = CheckLastServiceVersion();
            AppVersion serviceCruVersion = AppVersion.TryParse(serviceVersionStr, false);
            // A blank or unparsable server reply counts as no newer version, and start-up
            // continues with true.
            if (serviceCruVersion == null)
            {
                Logger.Info("未查到最新版本，本次跳过检测");
                return true; ;
            }

            string checkReslt = "";
            // A normal upgrade is chosen when the server is ahead of either the running build or
            // the stored version. For example, stored 1.2.0, running 1.2.0 and server 1.3.0 gives
            // Normal. A null stored version leaves only the first test.
            if (serviceCruVersion > AppVersion.CurrentVersion || (clientCruVersion != null && clientCruVersion < serviceCruVersion))
            {
                checkReslt = "Normal";
            }
            else
            {
                // When the versions are equal, a patch is offered only if the recorded downloaded
                // patch name contains the current version and the patch status is not Y, compared
                // case-insensitively.
                var patchFileName = ClientConfig.Current.GetSetting("DownLoadedPatchVersion");
                if (!string.IsNullOrWhiteSpace(patchFileName) && patchFileName.Contains(ClientConfig.Current.Version))
                {
                    var patchUpgradeRestart = ClientConfig.Current.GetSetting("PatchUpgradeStatus");
                    if (string.IsNullOrWhiteSpace(patchUpgradeRestart) || !patchUpgradeRestart.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    {
                        checkReslt = "Patch";
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(checkReslt))
            {
                //先检查与升级服务器的端口是否通了，通了再调用升级程序
                Uri myuri = new Uri(ClientConfig.Current.UpdateServiceAddress);
                // A null result, a blank Name or a Name of "false" means the port is unreachable,
                // so the update stops with UpdatePortFail.
                var telResult = CommonService.TelNet(myuri.Host, myuri.Port);
                if (telResult == null || string.IsNullOrWhiteSpace(telResult.Name) || telResult.Name.ToLower().Equals("false"))
                {
                    resultCode = "UpdatePortFail";
                    return false;
                }

                var product = CheckLastVersion("makeout");
                // Builds five quoted arguments: the server version, this executable's path, the
                // server address, the makeout version and the mode, Normal or Patch.
                string path = string.Format(@"""{0}"" ""{1}"" ""{2}"" ""{3}"" ""{4}""", serviceVersionStr, Application.ExecutablePath, updateServiceAddress, product, checkReslt);
                int result = ShellExecute(System.IntPtr.Zero, "Open", updateExecPath, path, null, 1);
                // ShellExecute returns a value above 32 on success. A value of 32 or less is an
                // error code, and it is only reported to the user.
                if (result < 32)
                {
                    MessageBox.Show("启动升级工具失败，请查看升级工具文件或者调用参数是否正确！", "提示");
                }
                // Runs whether or not the launch succeeded. The stored version becomes the server
                // version and the process exits with code 0, so callers never get a return value
                // once an update is chosen.
                ClientConfig.Current.SaveSetting("Version", serviceVersionStr);
                Environment.Exit(0);
            }
            return true;
        }

        /// <summary>
        /// 获取版本文件
        /// </summary>
        /// <param name="version">目标版本</param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static string GetVersionFile(string version, string product)
        {
            // A blank version or product throws ArgumentException before any request is sent. The
            // reply text is returned unparsed.
            if (string.IsNullOrWhiteSpace(version))
            {
                throw new ArgumentException("参数:version非法");
            }

            if (string.IsNullOrWhiteSpace(product))
            {
                throw new ArgumentException("参数:product非法");
            }

            var url = string.Format("GetVersionFile?version={0}&product={1}", version, product);
            var result = InovkeUpdateService(url);
            return result;
        }

        /// <summary>
        /// 下载指定版本列表中的文件
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="version">目标版本</param>
        /// <param name="product">产品名称</param>
        /// <returns></returns>
        public static byte[] DownloadFile(string fileName, string version, string product)
        {
            // Only version and product are validated. fileName is inserted into the query as
            // given, like the other values.
            if (string.IsNullOrWhiteSpace(version))
            {
                throw new ArgumentException("参数:version非法");
            }

            if (string.IsNullOrWhiteSpace(product))
            {
                throw new ArgumentException("参数:product非法");
            }

            // Builds the full UpgradeService path here and does not use InovkeUpdateService,
            // because the body is read as bytes, not text. The base address is initialised lazily
            // in the same way.
            var relativeUrl = string.Format("UpgradeService/DownloadFile?fileName={0}&product={1}&version={2}", @fileName, @product, @version);
            if (UpdateBaseAddress == null)
            {
                UpdateBaseAddress = new Uri(ClientConfig.Current.UpdateServiceAddress);
            }
            Uri url = new Uri(UpdateBaseAddress, relativeUrl);
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;//创建HttpWebRequest对象.
            //设置请求方式为GET
            request.Method = "GET";
            //激活长连接 Connection: keep-alive
            request.KeepAlive = true;

            request.ContentType = "application/json";
            //表单数据提交长度
            request.ContentLength = 0;
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                const int bufferSize = 4096; // 4kb
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    // The whole response is buffered in memory, copied 4 KB at a time, so the
                    // returned array holds the entire file.
                    stream.CopyTo(ms, bufferSize);

                    return ms.ToArray();
                }
            }
        }

    }
}

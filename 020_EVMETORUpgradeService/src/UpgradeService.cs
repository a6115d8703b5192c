/*
 * Serves upgrade metadata and files over WCF web endpoints, in one of two modes chosen by
 * UpgradeServiceController.Default.ClientTpye. When that value is "2", each operation reads
 * prepared files from the Down, PatchDown, Patch and EVMETOR.UpdaterNew\issFoodClient folders
 * under the working directory; a download missing from all of them is fetched from
 * UpdateBaseAddress through ReDownloadFile and cached. In the other mode, packages named product
 * plus version plus ".zip" sit in the working directory. The newest is picked by parsing versions
 * out of the names, and DecompressPackage extracts a package into product\version, a folder whose
 * existence later calls take to mean it is already extracted. IsUnderDirectory keeps request-built
 * paths inside their base folders, and GetFiles fills the _patchFileList that GetPatchFilesInfo
 * clears before each walk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using EVMETOR.Core;
using Newtonsoft.Json;
using System.Windows.Forms;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Utils;

namespace EVMETOR.UpgradeService
{
    /// <summary>
    /// PerSession gives each client session its own instance, so _patchFileList is not shared
    /// between sessions; _baseDir is recomputed by every new instance's constructor.
    /// </summary>
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class UpgradeService
    {
        #region 变量定义
        /// <summary>
        /// Working directory under the application base folder; every relative path in this class
        /// hangs off it, and the constructor makes sure it exists.
        /// </summary>
        private string _baseDir = string.Empty;
        /// <summary>
        /// Accumulator filled recursively by GetFiles; it is never reset there, so each caller must
        /// Clear it before a walk or files from an earlier call would be counted again.
        /// </summary>
        private List<FileInfo> _patchFileList = new List<FileInfo>();
        #endregion

        #region 构造函数
        /// <summary>
        /// 升级服务构造函数
        /// </summary>
        public UpgradeService()
        {
            // Path.Combine returns the second argument unchanged when UpgradeServiceWorkingDir is
            // rooted, so an absolute working directory setting is used as is.
            _baseDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpgradeServiceController.UpgradeServiceWorkingDir);
            if (!System.IO.Directory.Exists(_baseDir))
            {
                System.IO.Directory.CreateDirectory(_baseDir);
            }
        }
        #endregion

        #region 公有方法

        /// <summary>
        /// 获取补丁包文件列表
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "*", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/GetPatchFilesInfo?product={product}")]
        public string GetPatchFilesInfo(string product)
        {
            try
            {
                // Mode "2" lists the files of a prepared patch folder; the other mode lists the
                // newest extracted package. Because the method returns a string under a JSON
                // response format, the dictionary's JSON reaches the caller as a JSON string
                // value, and every failure yields an empty string.
                if (UpgradeServiceController.Default.ClientTpye == "2")
                {
                    try
                    {
                        // PatchDown is preferred; Patch is the fallback, and with neither present
                        // there is nothing to list.
                        string strPath = Path.Combine(this._baseDir, "PatchDown");
                        if (!Directory.Exists(strPath))
                        {
                            strPath = Path.Combine(this._baseDir, "Patch");
                            if (!Directory.Exists(strPath))
                            {
                                return "";
                            }
                        }
                        // Clearing first matters because GetFiles only appends.
                        _patchFileList.Clear();
                        this.GetFiles(strPath);
                        if (_patchFileList == null || _patchFileList.Count <= 0)
                        {
                            return "";
                        }

                        Dictionary<string, string> fileDic = new Dictionary<string, string>();

                        foreach (FileInfo patchFile in _patchFileList)
                        {
                            // Files with no extension are left out of the listing entirely.
                            if (string.IsNullOrWhiteSpace(patchFile.Extension))
                            {
                                continue;
                            }
                            // NeedDownLoadPatchFile.xml is not itself listed; it only supplies the
                            // PatchVersion entry, read from the Dir attribute of the File element
                            // named PatchVersion under the Files root.
                            if (patchFile.Name == "NeedDownLoadPatchFile.xml")
                            {
                                try
                                {
                                    XDocument doc = XDocument.Load(patchFile.FullName);
                                    // A missing Files root makes Element return null and the
                                    // chained call throws, which the catch below turns into an
                                    // empty result.
                                    XElement patchVersionEle = doc.Element("Files").Elements("File").FirstOrDefault(eleItem => eleItem.Attribute("Name") != null && eleItem.Attribute("Name").Value == "PatchVersion");
                                    if (patchVersionEle == null || patchVersionEle.Attribute("Dir") == null || string.IsNullOrWhiteSpace(patchVersionEle.Attribute("Dir").Value))
                                    {
                                        return "";
                                    }
                                    // Add throws if PatchVersion was already added, and that
                                    // exception escapes to the outer catch, which returns an empty
                                    // string.
                                    fileDic.Add("PatchVersion", patchVersionEle.Attribute("Dir").Value);

                                    continue;
                                }
                                catch
                                {
                                    return "";
                                }
                            }
                            // Keys are bare file names and values are paths relative to the listed
                            // folder with backslashes turned into '#'; for example a folder
                            // "C:\w\PatchDown" and a file "C:\w\PatchDown\bin\a.dll" give the key
                            // "a.dll" and the value "#bin#a.dll". Two files with the same name in
                            // different subfolders make Add throw, so the whole call returns "".
                            string filePatchName = patchFile.FullName.Replace(strPath, "").Replace("\\", "#");
                            fileDic.Add(patchFile.Name, filePatchName);
                        }
                        return JsonConvert.SerializeObject(fileDic);
                    }
                    catch
                    {
                        return "";
                    }
                }

                // The filter only matches zips directly in the working directory whose names start
                // with the product text, such as "pos1.2.3.zip" for product "pos".
                string filter = product + "*.zip";
                string[] files = Directory.GetFiles(_baseDir, filter, SearchOption.TopDirectoryOnly);
                if (null == files || files.Count() <= 0)
                {
                    return "";
                }


                try
                {
                    string _BackupsVersion = "";
                    // A missing Version.ini is created with an empty ServiceVersion, which leaves
                    // _BackupsVersion empty and skips the pruning below.
                    if (!File.Exists(Application.StartupPath + "\\Data\\Version.ini"))
                    {
                        IniFileHelper.SetLocalSysParam("para", "ServiceVersion", "", Application.StartupPath + "\\Data\\Version.ini");
                    }
                    else
                    {
                        _BackupsVersion = IniFileHelper.GetLocalSysParam("para", "ServiceVersion", "", Application.StartupPath + "\\Data\\Version.ini");

                    }
                    UpgradeServiceController.Default.Log("11111111111检测到当前门店服务版本 : " + _BackupsVersion);

                    // When a ServiceVersion is recorded, every matching zip whose path does not
                    // contain that text is deleted from disk, so only that version's package is
                    // left to be chosen; errors here are swallowed and the listing continues.
                    if (!string.IsNullOrWhiteSpace(_BackupsVersion))
                    {
                        foreach (string _esp in files)
                        {
                            if (!_esp.Contains(_BackupsVersion.Trim()))
                            {
                                File.Delete(_esp);
                            }
                        }
                    }
                }
                catch
                {

                }
                // 取出包括版本号的字符串数组，开始降序排序
                var ff = files.Where(f => File.Exists(f)).Select(f => Path.GetFileNameWithoutExtension(f).ToLower().Replace(product, "")).OrderByDescending(v => AppVersion.TryParse(v, false)).ToArray();
                // ff holds, for the zips still on disk, each lowercased file name with the product
                // text removed (for example "pos1.2.3" becomes "1.2.3"), ordered descending by the
                // AppVersion parse of that text, so its first entry is taken as the latest.
                try
                {


                    // 取最新版本
                    string lastVersion = ff.FirstOrDefault();
                    if (lastVersion == null)
                    {
                        return "";
                    }
                    UpgradeServiceController.Default.Log("最新补丁版本:" + lastVersion.ToString());
                    //确认是否有解压文件或解压
                    string _version = lastVersion.ToString();
                    // Extraction target is working directory\product\version; an existing folder
                    // is taken as already extracted and DecompressPackage is skipped.
                    string workingDirVersion = Path.Combine(this._baseDir, product);
                    if (!Directory.Exists(workingDirVersion))
                    {
                        Directory.CreateDirectory(workingDirVersion);
                    }
                    workingDirVersion = Path.Combine(workingDirVersion, _version);
                    if (!Directory.Exists(workingDirVersion))
                    {
                        string err = string.Empty;
                        bool ret = this.DecompressPackage(product, _version, ref err);
                        if (!ret)
                        {
                            return "";
                        }
                    }

                    // The extracted tree is walked fresh into the cleared list; an empty tree
                    // returns "".
                    _patchFileList.Clear();
                    this.GetFiles(workingDirVersion);
                    if (_patchFileList == null || _patchFileList.Count <= 0)
                    {
                        return "";
                    }

                    // PatchVersion is added before the files; a file literally named PatchVersion
                    // has no extension and is skipped, so the key cannot be added twice from that
                    // source.
                    Dictionary<string, string> fileList = new Dictionary<string, string>();
                    fileList.Add("PatchVersion", _version);
                    foreach (FileInfo patchFile in _patchFileList)
                    {
                        if (string.IsNullOrWhiteSpace(patchFile.Extension))
                        {
                            continue;
                        }
                        // Same relative '#' form as in mode "2", here relative to the version
                        // folder.
                        string filePatchName = patchFile.FullName.Replace(workingDirVersion, "").Replace("\\", "#");
                        fileList.Add(patchFile.Name, filePatchName);
                    }
                    return JsonConvert.SerializeObject(fileList);
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }



        /// <summary>
        /// 检查最新终端服务版本号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "*", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/CheckLastServiceVersion?product={product}")]
        public Stream CheckLastServiceVersion(string product)
        {
            // Mode "2" compares the version in Down\Version.xml with the running application's
            // ProductVersion. The Down version is returned only when the two agree, so in every
            // branch of this block the returned text equals the running version.
            if (UpgradeServiceController.Default.ClientTpye == "2")
            {
                if (!System.IO.Directory.Exists(_baseDir))
                    return new MemoryStream(new byte[0]);
                // Without Down\Version.xml the running version is returned, which the caller sees
                // as nothing newer.
                string downVersionPath = Path.Combine(this._baseDir, "Down", "Version.xml");
                if (!File.Exists(downVersionPath))
                {
                    UpgradeServiceController.Default.Log("未找到Version.xml文件，直接返回当前程序版本 : " + Application.ProductVersion.ToString());
                    return new MemoryStream(Encoding.UTF8.GetBytes(Application.ProductVersion.ToString()));
                }
                XDocument versionDoc = XDocument.Load(downVersionPath);
                // Expects an Update root carrying a Version attribute; a missing root or attribute
                // throws out of the method.
                string lastVersion = versionDoc.Element("Update").Attribute("Version").Value;

                string appversion = Application.ProductVersion.ToString();
                if (lastVersion != appversion)
                {
                    UpgradeServiceController.Default.Log(string.Format("最新版本为[{0}] 当前程序版本为[{1}]，两个版本不一致，进行下一步校验", lastVersion, appversion));
                    //判断下载缓存中的文件版本是否也不是最新的
                    string path = this._baseDir;
                    string programName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName);
                    string updaterNewDir = Path.Combine(path, "EVMETOR.UpdaterNew");
                    string versionPath = Path.Combine(updaterNewDir, "issFoodClient", "version.xml");
                    // When the versions differ, the cached copy in
                    // EVMETOR.UpdaterNew\issFoodClient is consulted; a missing copy or another
                    // mismatch returns the running version.
                    if (!File.Exists(versionPath))
                    {
                        UpgradeServiceController.Default.Log("下载缓存中未找到Version.xml文件，直接返回当前程序版本");
                        return new MemoryStream(Encoding.UTF8.GetBytes(appversion.ToString()));
                    }
                    else
                    {
                        UpgradeServiceController.Default.Log("找到临时目录的文件：" + versionPath);
                        versionDoc = XDocument.Load(versionPath);
                        lastVersion = versionDoc.Element("Update").Attribute("Version").Value;

                        UpgradeServiceController.Default.Log("临时目录的文件版本：" + lastVersion);
                        if (lastVersion != appversion)
                        {
                            UpgradeServiceController.Default.Log(string.Format("下载缓存中版本为[{0}] 当前程序版本为[{1}]，两个版本不一致，返回当前主程序版本", lastVersion, appversion));
                            return new MemoryStream(Encoding.UTF8.GetBytes(appversion.ToString()));
                        }
                    }
                }
                // Reached when the Down version equals the running version, or when the cached
                // version does, which then also equals the running version.
                return new MemoryStream(Encoding.UTF8.GetBytes(lastVersion.ToString()));
            }

            string ss = "";
            // The other mode reports the ServiceVersion recorded in Data\Version.ini, creating the
            // file with an empty value when it is absent.
            if (!File.Exists(Application.StartupPath + "\\Data\\Version.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "ServiceVersion", "", Application.StartupPath + "\\Data\\Version.ini");
            }
            else
            {
                ss = IniFileHelper.GetLocalSysParam("para", "ServiceVersion", "", Application.StartupPath + "\\Data\\Version.ini");

            }
            UpgradeServiceController.Default.Log("11111111111检测到升级包版本 : " + ss);



            // 尝试找到所有文件
            string filter = product + "*.zip";
            string[] files = Directory.GetFiles(_baseDir, filter, SearchOption.TopDirectoryOnly);
            UpgradeServiceController.Default.Log("11111111111检测升级包路径 : " + _baseDir + " " + filter + "   文件数：" + files.Count());
            // No matching zips gives an empty body, as does a recorded version matching none of
            // them.
            if (files.Count() <= 0)
            {
                return new MemoryStream(new byte[0]);
            }
            try
            {
                UpgradeServiceController.Default.Log("11111111111检测到升级包 : " + Path.GetFileNameWithoutExtension(files[0]).ToLower().Replace(product, ""));
                UpgradeServiceController.Default.Log("11111111111检测到升级包 : " + AppVersion.TryParse(Path.GetFileNameWithoutExtension(files[0]).ToLower().Replace(product, ""), false));
                // 取出版本对象数组，开始降序排序
                var vv = files.Select(f => AppVersion.TryParse(Path.GetFileNameWithoutExtension(f).ToLower().Replace(product, ""), false)).Where(v => v != null).OrderByDescending(v => v.PublishDate).ThenByDescending(v => v.No).ToArray();
                // The zips' parsed versions are ordered by PublishDate then No, both descending;
                // names that fail to parse drop out, and the recorded ServiceVersion is returned
                // only if one parsed version's ToString equals it exactly.
                UpgradeServiceController.Default.Log("11111111111检测到升级包列表 : " + JsonConvert.SerializeObject(vv));
                // 取最新版本

                var lastVersion = vv.Where(v => v.ToString().Equals(ss)).FirstOrDefault();
                if (lastVersion != null)
                {
                    UpgradeServiceController.Default.Log("11111111111检测到升级包文件 : " + JsonConvert.SerializeObject(lastVersion));
                    return new MemoryStream(Encoding.UTF8.GetBytes(ss));
                }
                else
                {
                    UpgradeServiceController.Default.Log("11111111111未检测到升级包文件 : ");

                }
                return new MemoryStream(new byte[0]);
            }
            catch (Exception ex)
            {
                UpgradeServiceController.Default.Log("11111111111检测到升级包报错 : " + ex.ToString());
                // Failures while parsing or logging produce a null stream rather than an empty
                // one.
                return null;
            }

        }

        /// <summary>
        /// 检查最新版本号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "*", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/CheckLastVersion?product={product}")]
        public Stream CheckLastVersion(string product)
        {
            // Without the working directory no mode can answer, so an empty body is returned
            // first.
            if (!System.IO.Directory.Exists(_baseDir))
                return new MemoryStream(new byte[0]);

            // Mode "2" follows the same Down, then cache, comparison as CheckLastServiceVersion
            // and returns the running version unless one of the version files agrees with it.
            if (UpgradeServiceController.Default.ClientTpye == "2")
            {
                string downVersionPath = Path.Combine(this._baseDir, "Down", "Version.xml");
                if (!File.Exists(downVersionPath))
                {
                    UpgradeServiceController.Default.Log("未找到Version.xml文件，直接返回当前程序版本 : " + Application.ProductVersion.ToString());
                    return new MemoryStream(Encoding.UTF8.GetBytes(Application.ProductVersion.ToString()));
                }
                XDocument versionDoc = XDocument.Load(downVersionPath);
                string lastVersion = versionDoc.Element("Update").Attribute("Version").Value;

                string appversion = Application.ProductVersion.ToString();
                if (lastVersion != appversion)
                {
                    UpgradeServiceController.Default.Log(string.Format("最新版本为[{0}] 当前程序版本为[{1}]，两个版本不一致，进行下一步校验", lastVersion, appversion));
                    //判断下载缓存中的文件版本是否也不是最新的
                    string path = this._baseDir;
                    string programName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName);
                    string updaterNewDir = Path.Combine(path, "EVMETOR.UpdaterNew");
                    string versionPath = Path.Combine(updaterNewDir, "issFoodClient", "version.xml");
                    if (!File.Exists(versionPath))
                    {
                        UpgradeServiceController.Default.Log("下载缓存中未找到Version.xml文件，直接返回当前程序版本");
                        return new MemoryStream(Encoding.UTF8.GetBytes(appversion.ToString()));
                    }
                    else
                    {
                        UpgradeServiceController.Default.Log("找到临时目录的文件：" + versionPath);
                        versionDoc = XDocument.Load(versionPath);
                        lastVersion = versionDoc.Element("Update").Attribute("Version").Value;

                        UpgradeServiceController.Default.Log("临时目录的文件版本：" + lastVersion);
                        if (lastVersion != appversion)
                        {
                            UpgradeServiceController.Default.Log(string.Format("下载缓存中版本为[{0}] 当前程序版本为[{1}]，两个版本不一致，返回当前主程序版本", lastVersion, appversion));
                            return new MemoryStream(Encoding.UTF8.GetBytes(appversion.ToString()));
                        }
                    }
                }
                return new MemoryStream(Encoding.UTF8.GetBytes(lastVersion.ToString()));

            }
            // 尝试找到所有文件
            string filter = product + "*.zip";
            string[] files = Directory.GetFiles(_baseDir, filter, SearchOption.TopDirectoryOnly);

            // Returns an empty body when no zip for the product exists; the version order below is
            // PublishDate then No, both descending, skipping names that do not parse.
            if (files.Count() <= 0)
            {
                return new MemoryStream(new byte[0]);
            }

            // 取出版本对象数组，开始降序排序
            var vv = files.Select(f => AppVersion.TryParse(Path.GetFileNameWithoutExtension(f).ToLower().Replace(product, ""), false)).Where(v => v != null)
                .OrderByDescending(v => v.PublishDate).ThenByDescending(v => v.No).ToArray();


            try
            {
                // 取最新版本
                var lastVersion = vv.FirstOrDefault();
                if (lastVersion == null)
                    return new MemoryStream(new byte[0]);

                // The response is built before extraction starts, so the caller gets the newest
                // version at once while unpacking continues in the background.
                var rr = new MemoryStream(Encoding.UTF8.GetBytes(lastVersion.ToString()));
                UpgradeServiceController.Default.Log("最新版本:" + lastVersion.ToString());
                //检测是否有未解压ZIP文件，有则解压
                Task.Factory.StartNew(() =>
                {
                    // The task extracts the newest package into product\version if that folder
                    // does not exist yet; its result and error text are ignored.
                    string version = lastVersion.ToString();
                    // 以版本号为目录名，检查是否已经下载
                    string workingDirVersion = Path.Combine(this._baseDir, product);
                    if (!Directory.Exists(workingDirVersion))
                    {
                        Directory.CreateDirectory(workingDirVersion);
                    }
                    workingDirVersion = Path.Combine(workingDirVersion, version);
                    if (!Directory.Exists(workingDirVersion))
                    {
                        string err = string.Empty;
                        this.DecompressPackage(product, version, ref err);
                    }
                }).ContinueWith(t =>
                {
                    // Reading t.Exception marks a faulted task's exception as observed; nothing
                    // else is done with it.
                    var aggreEx = t.Exception;
                }, TaskContinuationOptions.OnlyOnFaulted); // 异常情况下的执行
                // The version text is returned whether or not the background extraction later
                // succeeds.
                return rr;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 下载指定版本的描述文件
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "*", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/GetVersionFile?version={version}&product={product}")]
        public Stream GetVersionFile(string version, string product)
        {
            //这里写了 始终返回version.xml文件
            if (UpgradeServiceController.Default.ClientTpye == "2")
            {
                // In mode "2" the version and product arguments are ignored: Down\Version.xml is
                // served, falling back to the cached issFoodClient copy, and a Chinese error text
                // is returned when both are missing.
                string versionFileName = Path.Combine(this._baseDir, "Down", "Version.xml");
                if (!File.Exists(versionFileName))
                {
                    UpgradeServiceController.Default.Log("获取升级包内容失败#2升级包描述文件不存在，即将重新下载");
                    string path = this._baseDir;
                    string programName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName);
                    string updaterNewDir = Path.Combine(path, "EVMETOR.UpdaterNew");
                    string versionPath = Path.Combine(updaterNewDir, "issFoodClient", "version.xml");
                    if (!File.Exists(versionPath))
                    {
                        UpgradeServiceController.Default.Log("获取升级包内容失败#3升级包描述文件不存在:" + versionPath);
                        return Response("获取升级包内容失败#2升级包描述文件不存在");
                    }
                    // Description files are read as GB2312 and Response re-encodes the text as
                    // UTF-8, so the caller always receives UTF-8 bytes.
                    string xmlText_ = File.ReadAllText(versionPath, Encoding.GetEncoding("GB2312"));
                    return Response(xmlText_);
                }
                string xmlText = File.ReadAllText(versionFileName, Encoding.GetEncoding("GB2312"));
                return Response(xmlText);
            }

            AppVersion v = AppVersion.MinimalVersion;
            // A version that AppVersion cannot parse is rejected before any path is built from it.
            if (!AppVersion.TryParse(version, out v))
            {
                return Response("版本号不正确");
            }

            string workingDirVersion = Path.Combine(this._baseDir, product);
            // product\version must resolve inside the working directory; values containing ".."
            // that climb out of it are refused.
            if (!IsUnderDirectory(Path.Combine(workingDirVersion, version), this._baseDir))
            {
                return Response("获取升级包内容失败");
            }
            if (!Directory.Exists(workingDirVersion))
            {
                Directory.CreateDirectory(workingDirVersion);
            }
            workingDirVersion = Path.Combine(workingDirVersion, version);

            if (Directory.Exists(workingDirVersion))
            {
                // A version folder with no top-level files is removed so that the following check
                // treats it as not yet extracted and unpacks the package again.
                if (Directory.GetFiles(workingDirVersion).Count() == 0)
                {
                    Directory.Delete(workingDirVersion);
                }
            }
            // Extraction failure returns DecompressPackage's message text as the response body.
            if (!Directory.Exists(workingDirVersion))
            {
                string errMsg = string.Empty;
                bool ret = this.DecompressPackage(product, version, ref errMsg);
                if (ret == false)
                {
                    return Response(errMsg);
                }
            }

            string versionFile = Path.Combine(workingDirVersion, "version.xml");

            if (!File.Exists(versionFile))
            {
                return Response("获取升级包内容失败#2升级包描述文件不存在");
            }

            // The description file must sit at the root of the extracted package as version.xml.
            string xmlText2 = File.ReadAllText(versionFile, Encoding.GetEncoding("GB2312"));
            return Response(xmlText2);
        }

        /// <summary>
        /// 下载指定版本的文件包
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "*", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "/DownloadFile?fileName={fileName}&product={product}&version={version}")]
        public Stream DownloadFile(string fileName, string product, string version)
        {
            // A blank file name yields a null stream, as do all other refusals in this method.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }
            if (UpgradeServiceController.Default.ClientTpye == "2")
            {
                string filePath = "Down";
                // Product client_patch, compared case-insensitively in the current culture, serves
                // from PatchDown instead of Down.
                if (product.Equals("client_patch", StringComparison.CurrentCultureIgnoreCase))
                {
                    filePath = "PatchDown";
                }
                string downFileNamePath = Path.Combine(this._baseDir, filePath, fileName);
                // Both conditions must pass: the name resolved under the chosen download folder
                // and the same name resolved under the issFoodClient cache must each stay inside
                // their folder, otherwise null is returned.
                if (!IsUnderDirectory(downFileNamePath, Path.Combine(this._baseDir, filePath))
                    || !IsUnderDirectory(Path.Combine(this._baseDir, "EVMETOR.UpdaterNew", "issFoodClient", fileName), Path.Combine(this._baseDir, "EVMETOR.UpdaterNew", "issFoodClient")))
                {
                    return null;
                }
                // The lookup order is the download folder, then the cache folder (Patch for
                // client_patch, issFoodClient otherwise), then the remote server.
                if (!File.Exists(downFileNamePath))
                {
                    //在升级文件下载目录未找到要下载的文件，从缓冲目录进行查找
                    UpgradeServiceController.Default.Log(string.Format("获取文件[{0}]失败#2，即将重新下载", fileName));
                    string path = this._baseDir;
                    string programName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName);
                    string updaterNewDir = Path.Combine(path, "EVMETOR.UpdaterNew");
                    string versionPath = Path.Combine(updaterNewDir, "issFoodClient", fileName);
                    if (product.Equals("client_patch", StringComparison.CurrentCultureIgnoreCase))
                    {
                        versionPath = Path.Combine(path, "Patch", fileName);
                    }

                    UpgradeServiceController.Default.Log(string.Format("获取文件[{0}]", versionPath));
                    if (!File.Exists(versionPath))
                    {
                        UpgradeServiceController.Default.Log("获取升级包内容失败#3升级包描述文件不存在:" + versionPath);
                        UpgradeServiceController.Default.Log("从总部下载文件:" + fileName + " " + product + " " + version);
                        //获取不到则从总部下载
                        var content = this.ReDownloadFile(fileName, version, product);
                        // Remote bytes are saved into the cache folder only when something
                        // arrived; a save error is logged and ignored, and the bytes are returned
                        // either way, so a failed download produces an empty body.
                        if (content.Count() > 0)
                        {
                            UpgradeServiceController.Default.Log("下载成功:" + versionPath);
                            try
                            {
                                File.WriteAllBytes(versionPath, content);
                            }
                            catch (Exception ex)
                            {
                                UpgradeServiceController.Default.Log("保存下载文件异常:" + ex.ToString());
                            }
                        }
                        var ms = new MemoryStream(content);
                        return ms;
                    }

                    var content2 = File.ReadAllBytes(versionPath);
                    // A cached file is also copied into the download folder, creating any
                    // subfolder, so the next request is served from there; a copy error is logged
                    // only.
                    if (content2.Count() > 0)
                    {
                        try
                        {
                            FileInfo fi = new FileInfo(downFileNamePath);
                            if (!System.IO.Directory.Exists(fi.DirectoryName))
                            {
                                System.IO.Directory.CreateDirectory(fi.DirectoryName);
                            }
                            File.WriteAllBytes(downFileNamePath, content2);
                        }
                        catch (Exception ex)
                        {
                            UpgradeServiceController.Default.Log("覆盖文件失败：" + ex.ToString());
                        }
                    }
                    var ms2 = new MemoryStream(content2);
                    return ms2;
                }
                var content3 = File.ReadAllBytes(downFileNamePath);
                var ms3 = new MemoryStream(content3);
                return ms3;
            }


            AppVersion v = AppVersion.MinimalVersion;
            // Outside mode "2" the version must parse unless the product is client_patch, whose
            // version is used only as a folder name.
            if (!product.Equals("client_patch", StringComparison.CurrentCultureIgnoreCase))
            {
                if (!AppVersion.TryParse(version, out v))
                {
                    return null;
                }
            }


            // 以版本号为目录名，检查是否已经下载
            string workingDirVersion = Path.Combine(this._baseDir, product, version);
            // The combined product\version folder must stay inside the working directory before
            // anything is extracted there.
            if (!IsUnderDirectory(workingDirVersion, this._baseDir))
            {
                return null;
            }
            // A missing folder triggers extraction of the matching zip; any extraction failure
            // yields null.
            if (!Directory.Exists(workingDirVersion))
            {
                string errMsg = string.Empty;
                bool ret = this.DecompressPackage(product, version, ref errMsg);
                if (ret == false)
                {
                    return null;
                }
            }


            string downFilePath = Path.Combine(workingDirVersion, fileName);

            // The requested name must stay inside the version folder, so names with ".." that
            // leave it are refused.
            if (!IsUnderDirectory(downFilePath, workingDirVersion))
            {
                return null;
            }

            if (!File.Exists(downFilePath))
            {
                return null;
            }
            var content4 = File.ReadAllBytes(downFilePath);

            var ms4 = new MemoryStream(content4);
            return ms4;

        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="version"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        private byte[] ReDownloadFile(string fileName, string version, string product)
        {
            // These argument checks sit outside the try, so they reach the caller as
            // ArgumentException, while network failures are logged and become an empty array.
            if (string.IsNullOrWhiteSpace(version))
            {
                throw new ArgumentException("参数:version非法");
            }

            if (string.IsNullOrWhiteSpace(product))
            {
                throw new ArgumentException("参数:product非法");
            }

            try
            {
                string url = "UpgradeService/DownloadFile?fileName={0}&product={1}&version={2}";
                // Each argument is escaped, so a '#'-style name such as "#bin#a.dll" is sent as
                // "%23bin%23a.dll" rather than starting a URI fragment.
                var urlPath = string.Format(url, Uri.EscapeDataString(fileName), Uri.EscapeDataString(product), Uri.EscapeDataString(version));
                Uri baseUri = new Uri(UpgradeServiceController.Default.UpdateBaseAddress);
                // Relative resolution keeps the base only up to its last '/', so a base address
                // whose path does not end with '/' loses its final segment.
                Uri uri = new Uri(baseUri, urlPath);
                UpgradeServiceController.Default.Log("下载地址:" + UpgradeServiceController.Default.UpdateBaseAddress + " " + urlPath);
                var httpReq = System.Net.WebRequest.Create(uri) as HttpWebRequest;
                httpReq.Method = "GET";
                httpReq.KeepAlive = true;
                httpReq.ContentType = "application/json";
                httpReq.ContentLength = 0;
                // GetResponse throws for HTTP error statuses, which lands in the catch and returns
                // an empty array.
                using (var httpResp = httpReq.GetResponse() as HttpWebResponse)
                {
                    int interimSize = 4 * 1024; // 每次读取 4K
                    var respStm = httpResp.GetResponseStream();
                    using (var stmCache = new MemoryStream())
                    {
                        // The whole body is copied into memory through a 4 KB buffer and returned
                        // as one array.
                        respStm.CopyTo(stmCache, interimSize);
                        return stmCache.ToArray();
                    }

                }
            }
            catch (Exception ex)
            {
                UpgradeServiceController.Default.Log("下载文件异常！");
                UpgradeServiceController.Default.Log(ex.ToString());
                return new byte[0];
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Returns true with the package extracted into working directory\product\version, or false
        /// with errMsg set; for product "pos" and version "1.2.3" the package is working
        /// directory\pos1.2.3.zip.
        /// </summary>
        private bool DecompressPackage(string product, string version, ref string errMsg)
        {
            string packageName = string.Format("{0}{1}.zip", product, version);
            packageName = Path.Combine(this._baseDir, packageName);

            if (!File.Exists(packageName))
            {
                errMsg = "此版本的升级包不存在";
                return false;
            }

            // 使用解压工具尝试解压升级包
            var zipHelper = new ZipHelper();

            // 将解压目录放在已版本号命名的文件夹中
            string extractTargetDir = Path.Combine(this._baseDir, product, version);
            // The target folder is created before unzipping; callers later treat its existence as
            // a finished extraction.
            if (!Directory.Exists(extractTargetDir))
            {
                Directory.CreateDirectory(extractTargetDir);
            }

            // 解压升级包
            bool ret = zipHelper.UnZipFile(packageName, extractTargetDir, "");
            if (ret == false)
            {
                try
                {
                    // On a failed unzip the partly filled folder is removed, errors ignored, so
                    // later calls do not mistake it for a finished extraction.
                    Directory.Delete(extractTargetDir, true);
                }
                catch
                {
                }
                errMsg = "获取升级包内容失败";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the whole stream as UTF-8, letting a byte-order mark select another encoding;
        /// disposing the reader also disposes the stream.
        /// </summary>
        private string ReadRequestContent(Stream inputStream)
        {
            string result = string.Empty;
            using (var sr = new StreamReader(inputStream, Encoding.UTF8, true))
            {
                result = sr.ReadToEnd();
            }

            return result;
        }

        /// <summary>
        /// Wraps text as UTF-8 bytes in a MemoryStream positioned at its start, ready to be sent as
        /// a raw body.
        /// </summary>
        private Stream Response(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Both paths are made absolute, resolving "." and "..", and compared case-insensitively.
        /// </summary>
        private static bool IsUnderDirectory(string path, string baseDir)
        {
            // Adding a trailing separator stops a sibling with a longer name from passing; with
            // base "C:\w", "C:\w2\a" fails and "C:\w\a" passes.
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // A path equal to the base itself fails, since it lacks the trailing separator.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Depth-first walk that appends every file under srcPath to _patchFileList; any error
        /// stops the walk at that level and keeps the files already collected.
        /// </summary>
        private void GetFiles(string srcPath)
        {
            try
            {
                // Entries cover both files and folders; Directory.Exists tells them apart, and
                // folders are walked recursively.
                string[] strDirs = System.IO.Directory.GetFileSystemEntries(srcPath);

                foreach (string dirs in strDirs)
                {
                    if (Directory.Exists(dirs))
                    {
                        GetFiles(dirs);
                    }
                    else
                    {
                        FileInfo fdir = new FileInfo(dirs);
                        _patchFileList.Add(fdir);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }

}

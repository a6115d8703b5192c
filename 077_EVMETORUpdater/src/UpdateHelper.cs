/*
 * Drives a desktop client upgrade. The constructor picks cache and download folders by upgrade
 * type. Update then closes the running client, optionally zips a backup, gathers the files to
 * install, copies them over the install directory and restarts the client. For a normal upgrade
 * the file list comes from a version.xml manifest fetched through UpgradeUtils and filtered by
 * CheckForUpdate against the installed files' version and MD5; a manifest already marked finished
 * for the same version is reused instead of downloading again. A patch upgrade instead reads
 * NeedDownLoadPatchFile.xml from the patch cache and never downloads. The _per field carries a
 * running progress percentage through every step, each step reports it through the _refreshUI
 * callback, and failures the user cannot retry end the process with Environment.Exit.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Diagnostics;
using EVMETOR.Utility;
namespace EVMETOR.Updater
{
    /// <summary>
    /// One instance serves one upgrade run, and the private steps rely on the mode and paths fixed
    /// by the constructor.
    /// </summary>
    public class UpdateHelper
    {
        /// <summary>
        /// 刷新界面
        /// </summary>
        private Action<string, int> _refreshUI;

        /// <summary>
        /// 更新缓存路径
        /// </summary>
        public string UpdateCachePath { get; private set; }

        /// <summary>
        ///更新目标文件
        /// </summary>
        public string TargetFile { get; private set; }

        /// <summary>
        /// 备份路径
        /// </summary>
        public string DownRenbenorFile { get; set; }

        /// <summary>
        /// 更新目标路径
        /// </summary>
        public string UpdateTargetPath { get; private set; }

        /// <summary>
        /// Settings file beside the target executable; SaveSetting loads the same file by
        /// rebuilding this path from UpdateTargetPath.
        /// </summary>
        private string _targetSettingXmlPath = "";

        //是否是补丁包升级
        private bool _isPatchUpgrade;

        //项目
        private string _product = string.Empty;

        //门店端最新版本
        private string _newMakeoutZipVersion = "";

        //当前升级百分比
        private int _per;

        /// <summary>
        /// Fixes the upgrade mode and every working path before Update runs, and creates the cache
        /// and download folders if they are absent. For a normal run from an executable named
        /// App.exe the cache is BaseDirectory\Update\App and downloads go to Update\Down. A patch
        /// run uses Update\Patch and Update\PatchDown instead.
        /// </summary>
        public UpdateHelper(string targetFile, string newMakeoutZipVersion, Action<string, int> refreshUI,string upgradeType="Normal")
        {
            _newMakeoutZipVersion = newMakeoutZipVersion;
            // Only "Patch", in any letter case, selects a patch upgrade; null, blank or any other
            // value means a normal upgrade.
            if (!string.IsNullOrWhiteSpace(upgradeType) && upgradeType.Equals("Patch", StringComparison.CurrentCultureIgnoreCase))
            {
                _isPatchUpgrade = true;
            }
            else
            {
                _isPatchUpgrade = false;
            }

            _refreshUI = refreshUI;
            TargetFile = targetFile;
            // _product is set only here, so the full-upgrade branch in Update always writes
            // makeoutZipVersion, and every server call passes "client".
            _product = "client";
            UpdateTargetPath = Path.GetDirectoryName(targetFile);
            _targetSettingXmlPath = Path.Combine(Path.GetDirectoryName(targetFile), "Data/EVMETOR.Client.xml");

            //数据缓存路径
            string tempPath1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
            // ApplicationName can be null, so the AppDomain friendly name is the fallback;
            // dropping the extension gives the folder name.
            string tempPath2 = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ApplicationName ?? AppDomain.CurrentDomain.FriendlyName);
            if (_isPatchUpgrade)
            {
                tempPath2 = "Patch";
            }
            UpdateCachePath = Path.Combine(tempPath1, tempPath2);
            if (!Directory.Exists(UpdateCachePath))
            {
                Directory.CreateDirectory(UpdateCachePath);
            }

            //下载及备份路径
            DownRenbenorFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "Down");
            if (_isPatchUpgrade)
            {
                DownRenbenorFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "PatchDown");
            }
            if (!Directory.Exists(DownRenbenorFile))
            {
                Directory.CreateDirectory(DownRenbenorFile);
            }

            Log(string
                .Format("1.UpdateCachePath:{0}, DownRenbenorFile:{1}, TargetFile:{2}",
                UpdateCachePath, DownRenbenorFile, TargetFile));
        }

        /// <summary>
        /// Runs the steps in a fixed order. The client is killed before the backup and the copy,
        /// and the file list is complete before CopyFiles runs. Progress starts from whatever _per
        /// holds, which is 0 on a fresh instance. The 5 and 10 point steps here and the per-file
        /// shares in Download and CopyFiles add up toward 100. On success it reports 100 and
        /// launches the target again through StartApp.
        /// </summary>
        public void Update(string version, bool needBackup = true)
        {
            Log(string.Format("2.升级模式:{0}；升级版本:{1}", needBackup ? "备份升级" : "直接升级", version));

            ///1.关闭门店原程序
            CloseMainProgram();
            _per += 5;
            System.Threading.Thread.Sleep(500);

            // 2.备份
            if (needBackup)
            {
                Backup();
            }
            // The 10 points are added whether or not a backup was taken.
            _per += 10;
            System.Threading.Thread.Sleep(500);

            // 3.获取文件和更新状态
            List<UpdateFile> files = new List<UpdateFile>();
            //补丁升级
            if (_isPatchUpgrade)
            {
                // The patch manifest sits directly in the patch cache folder; without it there is
                // no file list, so the run stops here.
                var NeedDownLoadPatchFileStr = Path.Combine(this.UpdateCachePath, "NeedDownLoadPatchFile.xml");
                if (!File.Exists(NeedDownLoadPatchFileStr))
                {
                    MessageBox.Show(string.Format("升级详情文件【NeedDownLoadPatchFile.xml】缺失，无法完成本次升级。\r\n注：请重新启动直接营业，后台将尝试重新下载相关文件，成功后，下次启动软件将重新升级！"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    //删除残留配置
                    if (File.Exists(_targetSettingXmlPath))
                    {
                        // The two patch entries are removed from the settings file only when that
                        // file exists.
                        Program.RemoveSetting(_targetSettingXmlPath, "DownLoadedPatchVersion");
                        Program.RemoveSetting(_targetSettingXmlPath, "PatchUpgradeStatus");
                    }
                    // Environment.Exit ends the process, so the return below is never reached.
                    Environment.Exit(0);
                    return;
                }
                files = GetDownLoadedPatchFiles(NeedDownLoadPatchFileStr);
            }
            else
            {
                //非补丁升级
                if (IsNeedDownLoadFiles(version, ref files))
                {
                    DownLoadFiles(version, ref files);
                }
            }

            //4.复制文件
            string msg = string.Empty;
            // For a normal upgrade CopyFiles may itself download a second time. A false result
            // ends the updater with its message, and the client is not restarted.
            bool result = CopyFiles(version, files, ref msg);
            if (!result)
            {
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Environment.Exit(0);
                return;
            }

            //门店覆盖后，标识本次“完全升级”版本号
            if (!_isPatchUpgrade)
            {
                if (!string.IsNullOrWhiteSpace(this._product) && this._product.Equals("client"))
                {
                    this.SaveSetting("makeoutZipVersion", this._newMakeoutZipVersion);
                }
                //删除上次完全升级未处理的数据
                Program.RemoveSetting(_targetSettingXmlPath, "DownLoadedPatchVersion");
                Program.RemoveSetting(_targetSettingXmlPath, "PatchUpgradeStatus");
                //删除补丁下载的临时数据
                string tempFile1 = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Update", "Patch");
                if (Directory.Exists(tempFile1))
                {
                    Directory.Delete(tempFile1, true);
                }
                string tempFile2 = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Update", "PatchDown");
                if (Directory.Exists(tempFile2))
                {
                    Directory.Delete(tempFile2, true);
                }
            }


            _per += 10;
            // The reported value is a fixed 100 regardless of _per, and the two-second pause keeps
            // the message visible before the restart.
            _refreshUI("更新成功，正在重启！", 100);
            System.Threading.Thread.Sleep(2000);
            StartApp();
        }

        /// <summary>
        /// Returns the version resource of the file. A missing file raises
        /// InvalidOperationException, which the catch rethrows unchanged, so callers see it
        /// directly. CreateUpdateDirectory, GetVersionFile and Download call it on TargetFile to
        /// get the ProductName cache folder, so the target executable must exist for a normal
        /// upgrade.
        /// </summary>
        private FileVersionInfo GetFileVersion(string file)
        {
            try
            {
                if (!File.Exists(file))
                {
                    throw new InvalidOperationException(String.Format("文件:{0}不存在！", file));
                }
                return FileVersionInfo.GetVersionInfo(file);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 1.创建升级文件目录
        /// </summary>
        private void CreateUpdateDirectory()
        {
            _refreshUI("正在创建升级目录...", _per);
            // The cache subfolder is UpdateCachePath\<ProductName>. Deleting and recreating it
            // gives each download attempt an empty folder, and the folder must exist before
            // GetVersionFile writes version.xml into it.
            string updateTargetPath = Path.Combine(UpdateCachePath, GetFileVersion(TargetFile).ProductName);
            if (Directory.Exists(updateTargetPath))
            {
                Directory.Delete(updateTargetPath, true);
            }
            Directory.CreateDirectory(updateTargetPath);
        }


        /// <summary>
        /// 2.关闭门店程序
        /// </summary>
        private void CloseMainProgram()
        {
            try
            {
                _refreshUI("正在关闭门店程序...", _per);
                // Every process whose name equals the target file name without extension is
                // killed, one at a time, with a one-second pause after each. A failed kill is
                // logged and the loop continues, and any failure listing processes is silently
                // ignored.
                foreach (Process p in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(TargetFile)))
                {
                    this._refreshUI("关闭：" + p.ProcessName, _per);
                    try
                    {
                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                        Log("关闭进程失败:" + ex.ToString());
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 3.备份
        /// </summary>
        private void Backup()
        {
            try
            {
                this._refreshUI(string.Format("正在备份当前程序，请稍后..."), _per);
                // Only one backup is kept per mode. The Backup or PatchBackup folder under the
                // install directory is deleted and recreated, then the whole install directory is
                // zipped into it as a file named yyyyMMdd.zip from the current date.
                string backPath = Path.Combine(this.UpdateTargetPath, "Backup");
                if (this._isPatchUpgrade)
                {
                    backPath = Path.Combine(this.UpdateTargetPath, "PatchBackup");
                }
                if (Directory.Exists(backPath))
                {
                    Directory.Delete(backPath, true);
                }
                if (!Directory.Exists(backPath))
                {
                    Directory.CreateDirectory(backPath);
                }

                string backFile = backPath + Path.DirectorySeparatorChar + DateTime.Now.ToString("yyyyMMdd") + ".zip";
                ZipHelper zh = new ZipHelper();
                zh.ZipDirectory(UpdateTargetPath, backFile, string.Empty);
            }
            catch (Exception ex)
            {
                // A failed backup is only logged, and Update goes on to install without it.
                Updater.Program.Log(string.Format("升级备份操作时发生异常！异常信息：{0}", ex.ToString()));
                return;
            }

        }

        /// <summary> 
        /// 4.1.是否需要重新下载文件
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        private bool IsNeedDownLoadFiles(string version, ref List<UpdateFile> downLoadFiles)
        {
            // Returns false only when all of these hold: a cached version.xml exists, its Update
            // Version attribute equals version ignoring case, it has an IsDownLoadFinished element
            // of Y, and at least one file it lists still differs from the installed copy.
            // downLoadFiles then holds those files. Every other case returns true so the caller
            // downloads afresh, including a missing file, unreadable XML or any exception. If all
            // listed files already match the install, the list is empty and a new download still
            // happens.
            try
            {
                // The ref list is replaced first, so a true result always leaves an empty list,
                // which DownLoadFiles then overwrites.
                downLoadFiles = new List<UpdateFile>();

                string localVerFile = Path.Combine(UpdateCachePath, GetFileVersion(TargetFile).ProductName, "version.xml");
                if (!File.Exists(localVerFile))
                {
                    return true;
                }
                XDocument doc = XDocument.Load(localVerFile);

                // A missing Update root or Version attribute throws, and the catch turns that into
                // true.
                string preVersion = doc.Element("Update").Attribute("Version").Value;
                string isDownLoadFinished = "N";
                if (doc.Element("Update").Element("IsDownLoadFinished") != null)
                {
                    isDownLoadFinished = doc.Element("Update").Element("IsDownLoadFinished").Value;
                }
                if (!string.IsNullOrEmpty(isDownLoadFinished) && isDownLoadFinished.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                    && !string.IsNullOrEmpty(preVersion) && version.Equals(preVersion, StringComparison.CurrentCultureIgnoreCase))
                {

                    string verFile = Path.Combine(UpdateCachePath, GetFileVersion(TargetFile).ProductName, "version.xml");
                    //已经下载的文件
                    downLoadFiles = GetDownLoadedFiles(verFile);
                    if (downLoadFiles == null || downLoadFiles.Count() <= 0)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Updater.Program.Log("检查是否需要重新下载失败:" + ex.ToString());
                return true;
            }
        }

        /// <summary>
        /// 4.2.获取已经下载的文件列表
        /// </summary>
        /// <param name="verFile"></param>
        /// <returns></returns>
        private List<UpdateFile> GetDownLoadedFiles(string verFile)
        {
            try
            {
                // Rebuilds UpdateFile entries from the manifest's Update/Files/File elements,
                // reading absent attributes as empty strings. Each entry is mapped into the
                // product cache folder and the install directory through CombinationFilePath. Only
                // entries CheckForUpdate still reports as changed are kept. A missing file or any
                // parse error yields an empty list.
                if (!File.Exists(verFile))
                {
                    return new List<UpdateFile>();
                }
                XDocument doc = XDocument.Load(verFile);
                List<UpdateFile> DownloadedFiles = doc.Element("Update").Element("Files").Elements("File")
                    .Select(item =>
                    {
                        string name = item.Attribute("Name") == null ? string.Empty : item.Attribute("Name").Value;
                        string dir = item.Attribute("Dir") == null ? string.Empty : item.Attribute("Dir").Value;
                        string version = item.Attribute("Version") == null ? string.Empty : item.Attribute("Version").Value;
                        string MD5 = item.Attribute("MD5") == null ? string.Empty : item.Attribute("MD5").Value;
                        UpdateFile file = new UpdateFile() { Name = name, RelativePath = dir, Version = version, MD5 = MD5 };
                        string updatePath = Path.Combine(UpdateCachePath, GetFileVersion(TargetFile).ProductName);
                        file.CombinationFilePath(updatePath, this.UpdateTargetPath);
                        return file;
                    })
                    .Where(f =>
                        CheckForUpdate(f)).ToList();
                return DownloadedFiles;
            }
            catch (Exception)
            {
                return new List<UpdateFile>();
            }
        }

        /// <summary>
        /// 4.2_Patch.获取已经下载的补丁文件列表
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <returns></returns>
        private List<UpdateFile> GetDownLoadedPatchFiles(string xmlFilePath)
        {
            try
            {
                // Reads a patch manifest whose root is Files, unlike the Update-rooted normal
                // manifest. Entries with a blank Name or the name PatchVersion are dropped. No
                // CheckForUpdate filter is applied here, so every listed patch file is copied.
                if (!File.Exists(xmlFilePath))
                {
                    return new List<UpdateFile>();
                }
                XDocument doc = XDocument.Load(xmlFilePath);
                List<UpdateFile> DownloadedFiles = doc.Element("Files").Elements("File")
                    .Select(item =>
                    {
                        string name = item.Attribute("Name") == null ? string.Empty : item.Attribute("Name").Value;
                        string dir = item.Attribute("Dir") == null ? string.Empty : item.Attribute("Dir").Value;
                        string version = item.Attribute("Version") == null ? string.Empty : item.Attribute("Version").Value;
                        string MD5 = item.Attribute("MD5") == null ? string.Empty : item.Attribute("MD5").Value;
                        if (string.IsNullOrWhiteSpace(name) || name.Equals("PatchVersion", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return null;
                        }
                        // Path.GetDirectoryName keeps only the directory part of Dir, so a Dir of
                        // Bin\x.dll gives Bin. Patch files are mapped from UpdateCachePath itself
                        // rather than from a ProductName subfolder.
                        UpdateFile file = new UpdateFile() { Name = name, RelativePath = Path.GetDirectoryName(dir), Version = version, MD5 = MD5 };
                        string updatePath = this.UpdateCachePath;
                        file.CombinationFilePath(updatePath, this.UpdateTargetPath);
                        return file;
                    })
                    .Where(f => f != null).ToList();
                return DownloadedFiles;
            }
            catch (Exception ex)
            {
                // Errors are logged and an empty list is returned. With an empty list CopyFiles
                // counts zero of zero as complete, returns true and records PatchUpgradeStatus as
                // Y.
                Program.Log($"GetDownLoadedPatchFiles发生异常。异常信息：{ex.ToString()}");
                return new List<UpdateFile>();
            }
        }


        /// <summary>
        /// 5.1.下载
        /// </summary>
        /// <param name="version"></param>
        /// <param name="files"></param>
        private void DownLoadFiles(string version, ref List<UpdateFile> files)
        {
            // Repeats until Download reports completion. Each pass empties the cache folder, adds
            // 5 to _per, fetches a fresh version.xml and downloads what CheckForUpdate selects. On
            // failure the user chooses Retry to loop again or Cancel to end the process, so the
            // method returns only after a finished download.
            while (true)
            {
                //创建升级目录
                CreateUpdateDirectory();
                _per += 5;

                string verFile = GetVersionFile(version);

                // 下载文件
                bool isDownLoadFinished = false;
                files = Download(version, verFile, out isDownLoadFinished);
                //下载成功
                if (isDownLoadFinished && files != null)
                {
                    break;
                }

                if (MessageBox.Show("升级文件下载失败，重新下载请点击【重试】，退出后重新升级请点击【取消】！", "提示",
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) != DialogResult.Retry)
                {
                    Environment.Exit(0);
                }
            }
            System.Threading.Thread.Sleep(500);
            this._refreshUI("文件下载完成", this._per);
        }

        /// <summary>
        /// 5.2.获取版本信息文件,并保存到升级目录
        /// </summary>
        /// <returns></returns>
        private string GetVersionFile(string version)
        {
            this._refreshUI("下载版本信息文件...", this._per);
            //获取门店强制升级文件清单
            string verData = UpgradeUtils.GetVersionFile(version, _product);
            string VersionFile = Path.Combine(this.UpdateCachePath, GetFileVersion(TargetFile).ProductName, "version.xml");
            Program.Log("下载Version文件路径:" + VersionFile);
            File.WriteAllText(VersionFile, verData, Encoding.UTF8);

            string tempFile = Path.Combine(this.DownRenbenorFile, "version.xml");
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }
            File.WriteAllText(Path.Combine(this.DownRenbenorFile, "version.xml"), verData, Encoding.UTF8);
            return VersionFile;
        }

        /// <summary>
        /// 5.3.下载文件
        /// </summary>
        /// <param name="version"></param>
        /// <param name="verFile"></param>
        /// <param name="isDownLoadFinished">是否下载完成所有文件</param>
        /// <returns></returns>
        private List<UpdateFile> Download(string version, string verFile, out bool isDownLoadFinished)
        {
            // isDownLoadFinished becomes true only after every selected file was attempted and the
            // manifest was marked. Any exception returns an empty list with false, including a
            // File element missing Name, Dir or MD5.
            isDownLoadFinished = false;

            try
            {
                //xml 中所有文件
                this._refreshUI("开始下载文件...", _per);
                if (!File.Exists(verFile))
                {
                    return new List<UpdateFile>();
                }
                XDocument doc = XDocument.Load(verFile);
                //第一步先比较本地文件信息和需要下载的文件信息比较，得到要下载的文件列表
                List<UpdateFile> files = doc.Element("Update").Element("Files").Elements("File")
                    .Select(item =>
                    {
                        string name = item.Attribute("Name").Value;
                        string dir = item.Attribute("Dir").Value;
                        string fileVersion = item.Attribute("Version") == null ? string.Empty : item.Attribute("Version").Value;
                        string MD5 = item.Attribute("MD5").Value;
                        UpdateFile file = new UpdateFile() { Name = name, RelativePath = dir, Version = fileVersion, MD5 = MD5 };
                        string tempPath = Path.Combine(UpdateCachePath, GetFileVersion(TargetFile).ProductName);
                        file.CombinationFilePath(tempPath, this.UpdateTargetPath);
                        return file;
                    }).Where(f => CheckForUpdate(f)).ToList();


                // Half of the remaining progress is spread over the files, using integer division.
                // For example, _per 20 and 8 files gives (100-20)/16 = 5 per file, while more than
                // 40 files at that point gives 0. With no files the loop does not run.
                int per = 1;
                if (this._per < 100 && files.Count > 0)
                {
                    per = (100 - this._per) / (files.Count * 2);
                }

                int totalFileCount = files.Count;
                int downCount = 0;
                foreach (UpdateFile file in files)
                {
                    // downCount is shown before it is incremented, so the first file shows 0/N.
                    this._refreshUI("正在下载文件:" + file.Name + "  " + downCount + "/" + totalFileCount, this._per);
                    downCount++;
                    ////第二步下载文件
                    //方式①
                    if (ClientConfig.Current.ClientType == "1" && (!ClientConfig.Current.UseWcfTrans))
                    {
                        try
                        {
                            string tempFile = UpgradeUtils.DownloadFileNew(file.DownloadFileName); //从升级服务器上获取文件
                            if (!File.Exists(tempFile))
                            {
                                throw new Exception(string.Format("获取文件[{0}]出错：{1}", file.DownloadFileName, tempFile)); //File.Exists(tempFile)的值是false,文件下载出错；
                            }
                            // The fetched file is copied to the cache location that CopyFiles
                            // later reads, overwriting any previous copy.
                            File.Copy(tempFile, file.TempFile, true); //File.Copy的第一个参数是tempFile, 源文件；第二个参数是 file.TempFile 目标文件；第三个参数 true表示源文件存在覆盖
                            this._per = this._per + per;
                            continue;
                        }
                        catch (Exception ex)
                        {
                            Updater.Program.Log($"DownloadFileNew 出现异常:{ex.ToString()}");
                        }

                    }

                    //方式②
                    byte[] fileData = UpgradeUtils.DownloadFile(file.DownloadFileName, version, _product);
                    // An empty result writes nothing yet still advances progress. The missing
                    // TempFile is only noticed in CopyFiles, which then downloads again.
                    if (fileData.Count() > 0)
                    {
                        Program.Log($"UpgradeUtils DownloadFile 下载指定文件:{file.DownloadFileName}");
                        File.WriteAllBytes(file.TempFile, fileData);
                    }
                    this._per = this._per + per;
                }
                isDownLoadFinished = true;
                //把文件下载结果 记录到xml临时文件本地中去；
                XElement isDownLoadFinishedNode = new XElement("IsDownLoadFinished");
                isDownLoadFinishedNode.Value = "Y";
                doc.Root.Add(isDownLoadFinishedNode);
                doc.Save(verFile);

                return files;
            }
            catch (Exception ex)
            {
                Updater.Program.Log("下载报错:" + ex.ToString());
                isDownLoadFinished = false;
                return new List<UpdateFile>();
            }
        }

        /// <summary>
        /// 5.4.检查当前文件是否需要更新
        /// </summary>
        /// <returns></returns>
        private bool CheckForUpdate(UpdateFile file)
        {
            // Decides per file, in this order. A missing installed file needs an update, and an
            // existing file named exactly version.xml (case-sensitive) never does. With no Version
            // in the manifest, only the MD5 decides. With a Version, a different FileVersion needs
            // an update and an equal one falls back to the MD5. Any exception, such as an
            // unreadable file, counts as needing an update.
            try
            {
                if (!File.Exists(file.TargetFile))
                {
                    return true;
                }
                if (file.Name.Equals("version.xml", StringComparison.CurrentCulture))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(file.Version))
                {
                    return !GetMD5HashFromFile(file.TargetFile).Equals(file.MD5, StringComparison.CurrentCultureIgnoreCase);
                }
                string fileVersion = GetFileVersion(file.TargetFile).FileVersion;
                if (fileVersion != null && fileVersion.Equals(file.Version, StringComparison.CurrentCultureIgnoreCase))
                {
                    return !GetMD5HashFromFile(file.TargetFile).Equals(file.MD5, StringComparison.CurrentCultureIgnoreCase);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Program.Log(file.DownloadFileName + "对比版本异常：" + ex.ToString());
                return true;
            }
        }

        private static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                // Hashes the whole file and formats it as lowercase hex, two characters per byte,
                // so 16 bytes give 32 characters; CheckForUpdate compares it ignoring case. Any
                // failure is rethrown as a plain Exception carrying the original message, which
                // CheckForUpdate treats as needing an update.
                using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                {
                    var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);
                    file.Close();

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }

        /// <summary>
        /// 6.复制文件
        /// </summary>
        /// <param name="files"></param>
        private bool CopyFiles(string version, List<UpdateFile> files, ref string msg)
        {
            try
            {
                // For each file the cached TempFile overwrites the installed file and is also
                // copied into DownRenbenorFile under its RelativePath. _per rises by an equal
                // share of the remainder, capped at 100; for example, _per 60 and 4 files gives 10
                // each.
                int per = 1;

                int totalPer = _per;
                if (this._per < 100 && files.Count > 0)
                {
                    per = (100 - this._per) / files.Count();
                }
                //标记文件是否需要重新下载
                bool needReDownLoadFile = false;
                int totalFileCount = files.Count;
                string needUpgradeFiles = "";
                files.ForEach(f =>
                {
                    needUpgradeFiles += f.Name + ";";
                });

                string succFiles = "";
                int completeSuccessFileCount = 0;
                Program.Log($"#1.升级文件[{needUpgradeFiles}]");
                // In the first pass a missing TempFile stops the pass and a failed overwrite skips
                // that file. Either one, or any shortfall in the success count, marks the run for
                // a second attempt.
                foreach (UpdateFile file in files)
                {
                    this._refreshUI("正在更新文件:" + file.Name, this._per);
                    if (!File.Exists(file.TempFile))
                    {
                        msg = String.Format("文件[{0}]不存在，下载数据异常", file.TempFile.ToString());
                        Program.Log(string.Format("文件[{0}]不存在，下载数据异常，将重新进行下载", file.TempFile.ToString()));
                        needReDownLoadFile = true;
                        break;
                    }
                    //文件复制
                    try
                    {
                        File.Copy(file.TempFile, file.TargetFile, true);
                    }
                    catch (Exception ex)
                    {
                        Program.Log($"文件[{file.TargetFile.ToString()}]覆盖出错:{ex.ToString()}");
                        msg = String.Format("文件[{0}]覆盖出错:{1}", file.TargetFile, ex.Message);
                        continue;
                    }
                    // An empty, \ or / RelativePath means the top level of DownRenbenorFile;
                    // otherwise the subfolder is created first.
                    if (string.IsNullOrEmpty(file.RelativePath) || file.RelativePath.Equals("\\") || file.RelativePath.Equals("/"))
                    {
                        File.Copy(file.TempFile, Path.Combine(DownRenbenorFile, file.Name), true);
                    }
                    else
                    {
                        if (!Directory.Exists(Path.Combine(DownRenbenorFile, file.RelativePath)))
                        {
                            Directory.CreateDirectory(Path.Combine(DownRenbenorFile, file.RelativePath));
                        }
                        File.Copy(file.TempFile, Path.Combine(DownRenbenorFile, file.RelativePath, file.Name), true);
                    }

                    if (this._per + per > 100)
                    {
                        this._per = 100;
                    }
                    else
                    {
                        this._per = this._per + per;
                    }
                    succFiles += file.Name + ";";
                    completeSuccessFileCount++;
                }
                if (completeSuccessFileCount == totalFileCount)
                {
                    Program.Log($"#2.文件[{succFiles}]覆盖成功，升级文件数量[{totalFileCount}]");
                }
                else
                {
                    Program.Log($"#3.当前升级成功文件[{succFiles}]，升级失败文件数量[{totalFileCount - completeSuccessFileCount}]个");
                    needReDownLoadFile = true;
                }

                // A patch upgrade gets no second attempt. On any failure the patch settings
                // entries are removed and false is returned; otherwise PatchUpgradeStatus is saved
                // as Y.
                if (this._isPatchUpgrade)
                {
                    if (needReDownLoadFile)
                    {
                        //删除残留配置
                        if (File.Exists(_targetSettingXmlPath))
                        {
                            Program.RemoveSetting(_targetSettingXmlPath, "DownLoadedPatchVersion");
                            Program.RemoveSetting(_targetSettingXmlPath, "PatchUpgradeStatus");
                        }
                        return false;
                    }
                    else
                    {
                        Program.SaveSetting(_targetSettingXmlPath, "PatchUpgradeStatus", "Y");
                        return true;
                    }
                }


                // 重新下载,进行覆盖文件
                if (needReDownLoadFile)
                {
                    // This is the second attempt for a normal upgrade. DownLoadFiles replaces
                    // files with a fresh download, which CheckForUpdate limits to files still
                    // differing from the install, and the copy runs again. Here a missing TempFile
                    // fails at once, and a failed overwrite is only logged.
                    per = 1;
                    if (this._per < 100 && files.Count() > 0)
                    {
                        per = (100 - this._per) / files.Count();
                    }
                    //重新下载
                    DownLoadFiles(version, ref files);
                    totalFileCount = files.Count;
                    needUpgradeFiles = "";
                    files.ForEach(f =>
                    {
                        needUpgradeFiles += f.Name + ";";
                    });
                    Program.Log($"#4.升级文件[{needUpgradeFiles}]");
                    succFiles = "";
                    completeSuccessFileCount = 0;
                    foreach (UpdateFile file in files)
                    {
                        this._refreshUI("正在更新文件:" + file.Name, this._per);
                        if (!File.Exists(file.TempFile))
                        {
                            msg = String.Format("文件[{0}]不存在，下载数据异常", file.TempFile.ToString());
                            Program.Log(string.Format("文件[{0}]不存在，下载数据异常，将重新进行下载", file.TempFile.ToString()));
                            return false;
                        }
                        //文件复制
                        try
                        {
                            File.Copy(file.TempFile, file.TargetFile, true);
                        }
                        catch (Exception ex)
                        {
                            Program.Log($"文件[{file.TargetFile.ToString()}]覆盖出错:{ex.ToString()}");
                            continue;
                        }
                        if (string.IsNullOrEmpty(file.RelativePath) || file.RelativePath.Equals("\\") || file.RelativePath.Equals("/"))
                        {
                            File.Copy(file.TempFile, Path.Combine(DownRenbenorFile, file.Name), true);
                        }
                        else
                        {
                            if (!Directory.Exists(Path.Combine(DownRenbenorFile, file.RelativePath)))
                            {
                                Directory.CreateDirectory(Path.Combine(DownRenbenorFile, file.RelativePath));
                            }
                            File.Copy(file.TempFile, Path.Combine(DownRenbenorFile, file.RelativePath, file.Name), true);
                        }

                        if (this._per + per > 100)
                        {
                            this._per = 100;
                        }
                        else
                        {
                            this._per = this._per + per;
                        }
                        succFiles += file.Name + ";";
                        completeSuccessFileCount++;
                    }
                    if (completeSuccessFileCount == totalFileCount)
                    {
                        Program.Log($"#5.文件[{succFiles}]覆盖成功，升级文件数量[{totalFileCount}]");
                    }
                    else
                    {
                        Program.Log($"#6.当前升级成功文件[{succFiles}]，升级失败文件数量[{totalFileCount - completeSuccessFileCount}]个");

                        // Failed files are found by name. For example, needUpgradeFiles
                        // a.dll;b.dll; and succFiles a.dll; give b.dll. Only a non-empty
                        // difference returns false, so a shortfall with no missing name still
                        // returns true.
                        string failedNames = "";
                        if (!string.IsNullOrEmpty(needUpgradeFiles))
                        {
                            var needUpgradeFileslist = needUpgradeFiles.Trim(';').Split(';').ToList();
                            var succFileslist = succFiles.Trim(';').Split(';').ToList();
                            foreach (var item in needUpgradeFileslist)
                            {
                                if (!succFileslist.Contains(item))
                                {
                                    failedNames += item + Environment.NewLine;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(failedNames))
                        {
                            msg = String.Format("升级文件覆盖过程中出现异常，覆盖失败文件：\r\n {0}", failedNames);
                            return false;
                        }
                    }
                }
                // A true result can still carry a msg set during the first pass; Update ignores
                // msg on success.
                return true;
            }
            catch (Exception ex)
            {
                // Any other exception returns false with its message, including one thrown from
                // DownLoadFiles.
                msg = string.Format("覆盖文件失败:" + ex.Message.ToString());
                Program.Log("覆盖文件失败:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 7.启动应用程序
        /// </summary>
        private void StartApp()
        {
            try
            {
                //5.启动门店程序

                System.Windows.Forms.Application.Exit();
                // Application.Exit asks the open forms to close and then returns, so the client is
                // still launched. WaitForExit then keeps this updater process running until the
                // restarted client exits. A launch failure is logged and shown to the user.
                System.Diagnostics.Process.Start(new ProcessStartInfo(TargetFile)).WaitForExit();

            }
            catch (Exception ex)
            {
                Log("启动门店程序失败:" + ex.ToString());
                MessageBox.Show("启动门店程序失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        public void Log(string str)
        {
            Updater.Program.Log(str);
        }

        private static Object _lock_log = new object();
        public void SaveSetting(String configName, String value)
        {
            try
            {

                XDocument doc = XDocument.Load(Path.Combine(this.UpdateTargetPath, "Data", "EVMETOR.Client.xml"));
                if (ExistsConfig(configName, doc))
                {
                    doc.Root.Element(configName).SetValue(value);
                }
                else
                {
                    XElement element = new XElement(configName);
                    element.Value = value;
                    doc.Root.Add(element);
                }
                doc.Save(Path.Combine(this.UpdateTargetPath, "Data", "EVMETOR.Client.xml"));

            }
            catch
            {

            }

        }

        private bool ExistsConfig(string configName, XDocument xDoc)
        {
            return xDoc.Root.Element(configName) != null;
        }


    }
}

using System;
using System.IO;
using System.IO.Compression;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SysBase.Util
{
    /// <summary>
    /// 压缩包工具
    /// </summary>
    public static class ZipHepler
    {
        /// <summary>
        /// 解压到指定目录，已有的同名文件被覆盖
        /// </summary>
        /// <param name="_zipFile">压缩包</param>
        /// <param name="_targetPath">目标目录</param>
        /// <returns>是否成功</returns>
        public static bool UnZip(string _zipFile, string _targetPath)
        {
            try
            {
                if (!File.Exists(_zipFile))
                    return false;

                string root = Path.GetFullPath(_targetPath);
                using (ZipArchive archive = ZipFile.OpenRead(_zipFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string path = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        // An entry may not leave the target directory.
                        if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                            continue;

                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("ZipHepler.UnZip:" + ex.Message, GLogEnum.程序报错);
                return false;
            }
        }
    }
}

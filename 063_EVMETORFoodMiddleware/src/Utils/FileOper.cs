/*
 * Static file helpers that compute an uppercase hex MD5 of a file, append text to a log file, zip
 * a list of files into a new archive, delete files, and read a file as Base64. Paths are split on
 * backslashes to get directory and file names. Each helper handles failure differently: MD5 and
 * Base64 throw a new exception, the log writer swallows everything, and deletion swallows only
 * IOException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public static class FileOper
    {
        #region MD5相关
        /// <summary>
        /// 获取文件MD5值
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static string GetFileMD5(string path)
        {
            try
            {
                // The file is opened read-only with FileShare.Read, so other readers can still
                // open it.
                FileStream get_file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
                byte[] hash_byte = get_md5.ComputeHash(get_file);
                string resule = BitConverter.ToString(hash_byte);
                get_md5.Clear();
                get_file.Close();
                // BitConverter gives dash-separated uppercase pairs, so removing the dashes leaves
                // 32 hex characters for the 16-byte hash.
                return resule.Replace("-", "");
            }
            catch (Exception ex)
            {

                // Only the message text is kept, and the original exception is not attached.
                throw new Exception("获取文件MD5值出错！" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="fullPath">文件完整路径</param>
        /// <param name="strBody">文件内容</param>
        public static void WriteLog(string fullPath, string strBody)
        {
            try
            {
                // The directory part is everything before the last backslash. A path without one
                // makes Substring throw, the empty catch swallows that, and nothing is written.
                string path = fullPath.Substring(0, fullPath.LastIndexOf("\\"));
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                File.AppendAllText(fullPath, strBody);
            }
            catch { }
        }

        /// <summary>
        /// 创建压缩包
        /// </summary>
        /// <param name="files">文件列表（完整路径）</param>
        /// <param name="fileName">压缩包文件名（完整路径）</param>
        public static void Compress(IList<string> files, string fileName)
        {
            // Create mode builds a new archive and throws if fileName already exists.
            using (ZipArchive archive = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                foreach (var item in files)
                {
                    int lastPosition = item.LastIndexOf("\\");
                    // The entry name is the text after the last backslash. If there is none,
                    // LastIndexOf returns -1 and the whole path is used.
                    string entryName = item.Substring(lastPosition + 1, item.Length - lastPosition - 1);
                    archive.CreateEntryFromFile(item, entryName, CompressionLevel.Fastest);
                }
            }
        }

        /// <summary>
        /// 删除指定文件
        /// </summary>
        /// <param name="files"></param>
        public static void DeleteFiles(IList<string> files)
        {
            try
            {
                // An IOException ends the loop, so any later files in the list are left in place.
                foreach (string item in files)
                {
                    if (File.Exists(item))
                        File.Delete(item);
                }
            }
            catch (IOException)
            {

            }
        }

        /// <summary>
        /// 读取文件的Base64串  (文件不存在会抛出异常)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFileBase64String(string path)
        {
            try
            {
                var bytes = File.ReadAllBytes(path);
                return Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                throw new Exception("获取文件Base64失败");
            }
        }
    }
}

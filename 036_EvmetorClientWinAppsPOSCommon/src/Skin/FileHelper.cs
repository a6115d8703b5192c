/*
 * Lists, copies and checks files and folders through System.IO. GetFileList builds a wildcard
 * pattern from a search mode, a name fragment and an extension, then returns only the file names,
 * without paths, from the top level of the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    public class FileHelper
    {
        /// <summary>
        /// 获取文件列表
        /// </summary>
        public static List<string> GetFileList(string path)
        {
            // With no fragment and no type, the pattern is not used and every file in the folder
            // is listed.
            return FileHelper.GetFileList(path, FileSearchMode.Contains, null, null);
        }
        /// <summary>
        /// 根据搜索条件获取文件
        /// </summary>
        public static List<string> GetFileList(string path, FileSearchMode searchMode, string partStr, string type)
        {
            List<string> lstFileLis = new List<string>();
            DirectoryInfo folder = new DirectoryInfo(path);
            string pattern = string.Empty;
            if (!string.IsNullOrEmpty(type))
            {
                // type is given without the dot, so "png" becomes ".png".
                pattern = "." + type;
            }
            // For partStr "bg" and type "png", Contains gives *bg*.png, EndWith gives *bg.png,
            // StartWith gives bg*.png and Equals gives bg.png.
            switch (searchMode)
            {
                case FileSearchMode.Contains:
                    pattern = "*" + partStr + "*" + pattern;
                    break;
                case FileSearchMode.EndWith:
                    pattern = "*" + partStr + pattern;
                    break;
                case FileSearchMode.Equals:
                    pattern = partStr + pattern;
                    break;
                case FileSearchMode.StartWith:
                    pattern = partStr + "*" + pattern;
                    break;
            }
            FileInfo[] filelist = null;
            //不同时传的场合
            if (string.IsNullOrEmpty(partStr) && string.IsNullOrEmpty(type))
            {
                filelist = folder.GetFiles();
            }
            else
            {
                // GetFiles searches only the top folder, and a folder that does not exist throws
                // DirectoryNotFoundException.
                filelist = folder.GetFiles(pattern);

            }
            //获取模式后依次存入list中
            foreach (FileInfo fi in filelist)
            {
                lstFileLis.Add(fi.Name);
            }
            return lstFileLis;
        }
        /// <summary>
        /// 复制文件
        /// </summary>
        public static void CopyTo(string sourceFile, string copytoFile)
        {
            FileInfo fi = new FileInfo(sourceFile);
            // A missing source file is skipped without any error. An existing target file is
            // overwritten because overwrite is true.
            if (fi.Exists)
                fi.CopyTo(copytoFile, true);
        }
        /// <summary>
        /// 判断指定目录是否存在
        /// </summary>
        public static bool DirectoryExists(string path, bool create = false)
        {
            // When create is set, a missing folder is created and true is returned; without it,
            // the method returns false.
            if (!Directory.Exists(path))
            {
                if (create)
                    Directory.CreateDirectory(path);
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 判断指定文件是否存在
        /// </summary>
        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }
        /// <summary>
        /// 文件查找模式
        /// </summary>
        public enum FileSearchMode
        {
            /// <summary>
            /// StartWith is 0, so a default FileSearchMode value means StartWith.
            /// </summary>
            StartWith = 0,
            EndWith,
            Contains,
            Equals
        }
    }
}

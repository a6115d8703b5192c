/*
 * Takes a version string from the Comments field of a file's version resource and compares two
 * such strings as integers. GetLocalVersion() applies this to the entry assembly's file.
 * CheckVersion strips "V9" and spaces, then returns true only when the server value is numerically
 * greater than the local one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// SIVersion 获取版本比较
    /// </summary>
    public static class SIVersion
    {
        #region 获取文件版本
        /// <summary>
        /// 获取文件版本
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetLocalVersion(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            // 通过FileVersionInfo取得文件属性中的版本信息
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
            // This returns the Comments entry, not FileVersion or ProductVersion, so the number
            // must be stored there.
            return fileVersion.Comments;
        }
        #endregion

        #region 获取当前运行程序的文件版本
        /// <summary>
        /// 获取当前运行程序的文件版本
        /// </summary>
        /// <returns></returns>
        public static string GetLocalVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            return GetLocalVersion(assembly.Location);
        }
        #endregion

        #region 版本比较
        /// <summary>
        /// 版本比较
        /// </summary>
        /// <param name="severV"></param>
        /// <param name="localV"></param>
        /// <returns>true: 服务端的版本前，需要更行客户端的程序，false：本地版本最新或与新的一致 </returns>
        public static bool CheckVersion(string severV, string localV)
        {
            // For example, "V9 1203" becomes "1203"; every "V9" is removed, including one in the
            // middle of the string.
            severV = severV.Replace("V9", string.Empty).Replace(" ", string.Empty).Trim();
            localV = localV.Replace("V9", string.Empty).Replace(" ", string.Empty).Trim();

            // An empty side after stripping means no update is reported.
            if (string.IsNullOrEmpty(severV) || string.IsNullOrEmpty(localV))
            {
                return false;
            }

            // Both sides are read through TryInt with 0 as the fallback. For example, "1203"
            // against "1198" gives true, and equal values give false.
            if (SIString.TryInt(severV, 0) > SIString.TryInt(localV, 0))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}

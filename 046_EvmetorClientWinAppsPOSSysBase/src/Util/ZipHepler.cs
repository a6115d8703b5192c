using System;
using Microsoft.Common;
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
                new ZipClass().GetUnZipDir(_zipFile, _targetPath);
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

using System;
using Ionic.Zip;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 解压升级包
    /// </summary>
    public class ZipHelper
    {
        public bool UnZipFile(string zipFileName, string targetPath, string password)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(zipFileName))
                {
                    if (!string.IsNullOrEmpty(password))
                        zip.Password = password;
                    zip.ExtractAll(targetPath, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception ex)
            {
                ProtectorUtil.Log("解压失败：" + zipFileName + " " + ex.Message);
                return false;
            }
        }
    }
}

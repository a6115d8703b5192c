/*
 * Shared connection settings, endpoint paths, request-signing and timestamp helpers, plus a file
 * logger. The static fields are mutable and process-wide: SelviRioManager's constructor overwrites
 * BaseURL, Key and OperId, so every later request uses whatever values were set last. Logger
 * serializes writes through one lock and appends to a daily file that rotates at 5 MB.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using EVMETOR.SelviRio.Models;
using System.Security;
using System.IO;
using System.Runtime.Serialization.Json;

namespace EVMETOR.SelviRio
{
    public class Globle
    {
        public static string OperId = "123456";
        public static string Key = "<api-key>";
        /// <summary>
        /// Template with {0} host, {1} port and {2} operator id; after SelviRioManager fills it in,
        /// each endpoint path below is appended to it.
        /// </summary>
        public static string BaseURL = "http://{0}:{1}/pos/call/{2}";

        /// <summary>
        /// Relative paths appended to the formatted BaseURL.
        /// </summary>
        public static string ReportQuery = "/GeneralQuery/Request";
        public static string Account = "/Acount/SettleRequest";
        public static string AddVipInfo = "/VipInfo/AddVipInfoNew";
        public static string UpdateVipInfo = "/VipInfo/UpdateVipInfoNew";
        public static string VipManage = "/VipInfo/VipPointManage";
        public static string SaveSheet = "/PmSheet/SavePmSheet";
        public static string DelSheet = "/PmSheet/DelPmSheet";
        public static string VipInfoSync = "/VipInfo/VipInfoSync";
        public static string VipInfoBind = "/VipInfo/VipInfoBindorNot";


        /// <summary>
        /// Hashes the bytes with MD5 and keeps bytes 4 to 11 of the 16-byte digest. Those 8 bytes
        /// print as 23 hyphenated hex characters, which become 16 uppercase hex characters once the
        /// hyphens are removed, returned as 16 UTF-8 bytes.
        /// </summary>
        public static byte[] GetMd5(byte[] sourceByte)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();

            string str = BitConverter.ToString(x.ComputeHash(sourceByte), 4, 8);
            str = str.Replace("-", "");
            byte[] md5Byte = System.Text.Encoding.UTF8.GetBytes(str);
            return md5Byte;
        }
        public static string GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC, rounded by Convert.ToInt64, then cut to
            // its first ten digits.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString().Substring(0, 10);
        }
    }

    public static class Logger
    {
        public static void WriteLog(string str)
        {
            FileStream objFileStream = null;
            StreamWriter objStreamWriter = null;
            // One static lock, so concurrent callers never interleave entries or race on rotating
            // the file.
            lock (_lock_log)
            {
            try
            {
                string filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log";
                string path = string.Format("{0}\\{1}Log.log", filepath, DateTime.Now.ToString("yyyyMMdd"));
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }

                // Any attribute other than plain Normal, such as read-only, is cleared so the file
                // can be opened for appending.
                if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                }

                if (File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    float fsize = fi.Length / 1048576.0f;
                    // Length over 1048576 gives megabytes, so 5,242,880 bytes gives 5.0 and
                    // triggers rotation. The file is copied to a millisecond-stamped name and
                    // deleted, and the append below creates a fresh file.
                    if (fsize >= 5)
                    {
                        string newpath = string.Format("{0}\\{1}Log.log", filepath, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                        File.Copy(path, newpath, true);
                        File.Delete(path);
                    }
                }

                objFileStream = File.Open(path, FileMode.Append, FileAccess.Write);

                string strLog = "--------------------------------" + DateTime.Now.ToString() + "\r\n";
                strLog += str;
                objStreamWriter = new StreamWriter(objFileStream);
                objStreamWriter.Write(strLog + "\r\n");
                objStreamWriter.Flush();
                objStreamWriter.Close();
            }
            catch
            {
                // Logging failures are swallowed after closing whatever was opened, so a log error
                // never reaches the caller.
                if (objStreamWriter != null) objStreamWriter.Close();
                if (objFileStream != null) objFileStream.Close();
            }
            }
        }
        private static object _lock_log = new object();
    }
}

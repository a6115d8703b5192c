/*
 * Describes one lock record as settable strings and adds a few derived values on top of it. The
 * Is...Customized flags are computed from LockerNo alone against fixed numbers, and they return
 * "1" or "0" rather than a bool. CalcWebCount derives a count from RegistCount and ShopCount, and
 * GetVersionDate turns a dotted version into a yyyyMMdd string. GetBossQrParamEncStr builds a JSON
 * text from its arguments and hands it to AESEncrypt_boss, which returns the AES-CBC ciphertext as
 * Base64. None of the methods writes to the object's properties.
 */
using EVMETOR.Food.Middleware.Utils;
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace EVMETOR.Food.Middleware.Models
{
    public class LockerInfo
    {
        public string StateCode { set; get; }
        public string LockerType { get; set; }
        public string LockerNo { get; set; }
        /// <summary>
        /// 是否是定制客户 0不是 1是
        /// </summary>
        public string IsTaiCangCustomized {
            // Exact, case-sensitive comparison with two fixed lock numbers; a null LockerNo gives
            // "0".
            get {
                if (LockerNo== "C2300721" || LockerNo == "C2300788")
                {
                    return "1";
                }
                return "0";
            }
        }
        /// <summary>
        /// 是否是海南标准版 0不是 1是
        /// </summary>
        public string IsHaiNanCustomized
        {
            get
            {
                if (LockerNo == "C2300949")
                {
                    return "1";
                }
                return "0";
            }
        }
        public string IsCMWCustomized
        {
            get
            {
                if (LockerNo == "C2400125")
                {
                    return "1";
                }
                return "0";
            }
        }
        public string LockerSeriesNo { get; set; }
        public string Certigier { get; set; }
        public string RegistCount { get; set; }
        public string ShopCount { get; set; }
        public string WebCount { get; set; }
        /// <summary>
        /// Parses RegistCount and ShopCount with int.Parse, so a null or non-numeric value throws
        /// instead of returning "0". A non-positive registration count gives "0"; otherwise the
        /// result is registrations minus shops, floored at zero: 10 and 4 give "6", while 3 and 5
        /// give "0". The WebCount property is not updated.
        /// </summary>
        public string CalcWebCount()
        {
            int regist = int.Parse(RegistCount);
            int shop = int.Parse(ShopCount);
            if (regist <= 0) return "0";
            var web = int.Parse(RegistCount) - int.Parse(ShopCount);
            return web < 0 ? "0" : web.ToString();
        }
        public string LockerArea { get; set; }
        public string RegistTime { get; set; }
        public string BoughtTime { get; set; }
        public string AgentOfLocker { get; set; }

        /// <summary>
        /// 版本发布日期
        /// </summary>
        public string AppVersionPublishDate { get; set; }

        //授权PC
        public string GetBossQrParamEncStr(string lockNo,string productId, string productName, string dbVer, string customer,string agent,string clientNum)
        {
            // Both strings are padded or cut to the AES key and IV sizes inside AESEncrypt_boss,
            // not here.
            string keyStr = "<AES_KEY>";
            string vectorStr = "<AES_IV>";
            StringBuilder sb = new StringBuilder();
            // BranchNo, BranchFlag and DllVer are fixed values and IdHq repeats lockNo; every
            // other field comes from an argument.
            sb.Append("{\"No\":\"" + lockNo + "\",");
            sb.Append(" \"ProductId\":\"" + productId + "\",");
            sb.Append(" \"ProductName\":\"" + productName + "\",");
            sb.Append(" \"ProductVer\":\"" + dbVer + "\",");
            sb.Append(" \"UserNum\":\"" + clientNum + "\",");
            sb.Append(" \"UserName\":\"" + customer + "\",");
            sb.Append(" \"BranchNo\":\"0000\",");
            sb.Append(" \"BranchFlag\":\"0\",");
            sb.Append(" \"IdHq\":\"" + lockNo + "\",");
            // UTC plus eight hours, so the stamp does not depend on the server's time zone.
            sb.Append(" \"Time\":\"" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss") + "\",");
            sb.Append(" \"CustName\":\"" + agent + "\",");
            sb.Append(" \"DllVer\":\"\"}");
            return AESEncrypt_boss(sb.ToString(), "utf-8", keyStr, vectorStr);
        }

        /// <summary>
        /// 根据锁版本号提取时间
        /// </summary>
        /// <param name="version">版本号格式：8.5.2</param>
        /// <returns></returns>
        internal string GetVersionDate(string version)
        {
            try
            {
                // Today's local date is the result whenever the version is blank or has fewer than
                // three dot-separated parts.
                string date = DateTime.Now.ToString("yyyyMMdd");
                if (!string.IsNullOrWhiteSpace(version))
                {
                    var ver = version.Split('.');
                    if (ver.Length >= 3)
                    {
                        string verdate = "";
                        // Only the major number picks the year: "10" and "9" give 2023 and "8"
                        // gives 2022. Any other major leaves the year empty, so "11.3.4" yields
                        // just "0304".
                        if (ver[0] == "10" || ver[0] == "9")
                        {
                            verdate = "2023";
                        }
                        else if (ver[0] == "8")
                        {
                            verdate = "2022";
                        }
                        else
                        {
                            verdate = "";
                        }
                        // A single-digit month or day gets a leading zero, so "8.5.2" becomes 2022
                        // + 05 + 02 = "20220502". Parts after the third are ignored, and no part
                        // is checked for being numeric or in range.
                        string mon = ver[1];
                        if (ver[1].Length < 2)
                        {
                            mon = "0" + mon;
                        }
                        string day = ver[2];
                        if (ver[2].Length < 2)
                        {
                            day = "0" + day;
                        }
                        date = verdate + mon + day;
                    }
                }
                return date;
            }
            catch
            {
                // Any exception falls back to today's date in the same format.
                return System.DateTime.Now.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// 加密(需要先引用 System.Security.dll)
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <param name="charset"></param>
        /// <param name="key"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static string AESEncrypt_boss(string toEncrypt, string charset, string key, string vector)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            Byte[] keyArray = new Byte[32];
            // The key is padded with spaces to 32 characters, and its first 32 encoded bytes
            // become a 256-bit AES key, so longer keys are cut. Because padding counts characters,
            // the encoded array is always at least as long as the copy.
            Array.Copy(encoding.GetBytes(key.PadRight(keyArray.Length, ' ')), keyArray, keyArray.Length);
            Byte[] vectorArray = new Byte[16];
            // The vector is handled the same way at 16 bytes.
            Array.Copy(encoding.GetBytes(vector.PadRight(vectorArray.Length, ' ')), vectorArray, vectorArray.Length);

            Byte[] toEncryptArray = null;
            
            System.Security.Cryptography.AesCryptoServiceProvider aesCryptoServiceProvider1 = new System.Security.Cryptography.AesCryptoServiceProvider();
            // CBC with PKCS7 padding, so any input length is accepted and the ciphertext is a
            // whole number of 16-byte blocks.
            aesCryptoServiceProvider1.Mode = System.Security.Cryptography.CipherMode.CBC;
            aesCryptoServiceProvider1.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform cTransform = aesCryptoServiceProvider1.CreateEncryptor(keyArray, vectorArray);

            // The plaintext uses the same charset as the key and vector.
            Byte[] byte0 = Encoding.GetEncoding(charset).GetBytes(toEncrypt);
            toEncryptArray = cTransform.TransformFinalBlock(byte0, 0, byte0.Length);

            return Convert.ToBase64String(toEncryptArray);
        }
    }
}

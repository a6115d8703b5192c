/*
 * Holds the authorization details of a lock as strings and adds three helpers. CalcWebCount works
 * out the remaining points from the registered and used counts. GetBossQrParamEncStr builds a
 * JSON-shaped string and encrypts it to Base64 through AESEncrypt_boss. GetVersionDate turns a
 * dotted version into a yyyyMMdd date. None of the helpers writes back to the properties; in
 * particular, CalcWebCount does not fill WebCount.
 */
using System;
using System.Linq;
using System.Text;

namespace EVMETOR.Middleware.Models.KX
{
    public class LockerInfo
    {
        /// <summary>
        /// 是否授权
        /// </summary>
        public string StateCode { get; set; }
        /// <summary>
        /// 授权类型
        /// </summary>
        public string LockerType { get; set; }

        /// <summary>
        /// 加密锁NO
        /// </summary>
        public string LockerNo { get; set; }

        /// <summary>
        /// 加密锁系列NO
        /// </summary>
        public string LockerSeriesNo { get; set; }

        /// <summary>
        /// 授权人
        /// </summary>
        public string Certigier { get; set; }

        /// <summary>
        /// 注册重量
        /// </summary>
        public string RegistCount { get; set; }

        /// <summary>
        /// 门店使用重量
        /// </summary>
        public string ShopCount { get; set; }

        /// <summary>
        /// 点位剩余数
        /// </summary>
        public string WebCount { get; set; }
        /// <summary>
        /// Both counts go through int.Parse, so a null, empty or non-numeric RegistCount or
        /// ShopCount throws. A registered count of zero or less gives "0". Otherwise the difference
        /// is returned, clamped at zero: 10 registered and 3 used give "7", while 5 registered and
        /// 8 used give "0".
        /// </summary>
        public string CalcWebCount()
        {
            int _lockerRegCount = int.Parse(RegistCount);
            int _branchUsedCount = int.Parse(ShopCount);
            if (_lockerRegCount <= 0)
                return "0";
            int _webCount = int.Parse(RegistCount) - int.Parse(ShopCount);

            if (_webCount >= 0)
                return _webCount.ToString();
            else
                return "0";
        }

        /// <summary>
        /// 使用门店字串
        /// </summary>
        public string LockerArea { get; set; }

        /// <summary>
        /// 授权日期
        /// </summary>
        public string RegistTime { get; set; }
        public string BoughtTime { get; set; }

        /// <summary>
        /// 授权商
        /// </summary>
        public string AgentOfLocker { get; set; }

        /// <summary>
        /// 门店智点版本日期
        /// </summary>
        public string AppVersionPublishDate { get; set; }

        /// <summary>
        /// lockNo fills both No and IdHq, clientNum goes to UserNum, customer to UserName and agent
        /// to CustName. BranchNo, BranchFlag and DllVer are fixed values rather than arguments.
        /// </summary>
        public string GetBossQrParamEncStr(string lockNo, string productId, string productName, string dbVer, string customer, string agent,string clientNum)
        {
            {
                #region 加密数据
                // The key and vector are passed as text, and AESEncrypt_boss pads or cuts them to
                // 32 and 16 bytes.
                string key = "YOUR_AES_KEY";
                string vector = "YOUR_AES_IV";
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("{\"No\":\"" + lockNo + "\",");
                strBuilder.Append(" \"ProductId\":\"" + productId + "\",");
                strBuilder.Append(" \"ProductName\":\"" + productName + "\",");
                strBuilder.Append(" \"ProductVer\":\"" + dbVer + "\",");
                strBuilder.Append(" \"UserNum\":\"" + clientNum + "\",");
                strBuilder.Append(" \"UserName\":\"" + customer + "\",");
                strBuilder.Append(" \"BranchNo\":\"0000\",");
                strBuilder.Append(" \"BranchFlag\":\"0\",");
                strBuilder.Append(" \"IdHq\":\"" + lockNo + "\",");
                // The timestamp is UTC shifted by eight hours, so it does not depend on the
                // machine's time zone.
                strBuilder.Append(" \"Time\":\"" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss") + "\",");
                strBuilder.Append(" \"CustName\":\"" + agent + "\",");
                strBuilder.Append(" \"DllVer\":\"\"}");
                string GetBossQrParamDecStr = strBuilder.ToString();
                string GetBossQrParamEncStr = AESEncrypt_boss(GetBossQrParamDecStr, "utf-8", key, vector);
                #endregion

                return GetBossQrParamEncStr;
            }
        }


        /// <summary>
        /// Returns today's date as yyyyMMdd when version is blank, has fewer than three
        /// dot-separated parts, or anything throws. Otherwise the first part picks the year, and
        /// the second and third parts are zero-padded to two characters. For example, "9.7.5" gives
        /// "20230705" and "8.12.1" gives "20221201". An unknown first part leaves the year empty,
        /// so "7.3.4" gives "0304".
        /// </summary>
        internal string GetVersionDate(string version)
        {
            try
            {
                string date = DateTime.Now.ToString("yyyyMMdd");
                if (!string.IsNullOrWhiteSpace(version))
                {
                    string[] versions = version.Split('.');
                    if (versions.Length >= 3)
                    {
                        string year = "";
                        if (versions[0] == "10" || versions[0] == "9")
                        {
                            year = "2023";
                        }
                        else if (versions[0] == "8")
                        {
                            year = "2022";
                        }
                        else
                        {
                            year = "";
                        }
                        string month = versions[1];
                        if (versions[1].Length < 2)
                        {
                            month = "0" + month;
                        }

                        string day = versions[2];
                        if (versions[2].Length < 2)
                        {
                            day = "0" + day;
                        }
                        date = year + month + day;
                    }
                }
                return date;
            }
            catch
            {
                return DateTime.Now.ToString("yyyyMMdd");
            }

        }

        /// <summary>
        /// The key and vector are right-padded with spaces, encoded with the named charset and cut
        /// to their first 32 and 16 bytes. A longer key is therefore truncated and a shorter one
        /// space-filled, which gives AES-256 in CBC mode with PKCS7 padding. An unknown charset
        /// makes Encoding.GetEncoding throw.
        /// </summary>
        public static string AESEncrypt_boss(string toEncrypt, string charset, string key, string vector)
        {
            Encoding utf8 = Encoding.GetEncoding(charset);
            byte[] _key = new byte[32];
            Array.Copy(utf8.GetBytes(key.PadRight(_key.Length, ' ')), _key, _key.Length);

            byte[] _vector = new byte[16];
            Array.Copy(utf8.GetBytes(vector.PadRight(_vector.Length, ' ')), _vector, _vector.Length);


            System.Security.Cryptography.AesCryptoServiceProvider aes = new System.Security.Cryptography.AesCryptoServiceProvider();
            aes.Mode = System.Security.Cryptography.CipherMode.CBC;
            aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform ict = aes.CreateEncryptor(_key, _vector);
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(toEncrypt);
            // PKCS7 always adds padding, so a 20-byte input becomes 32 bytes of ciphertext and 44
            // Base64 characters. A 16-byte input also becomes 32 bytes.
            return Convert.ToBase64String(ict.TransformFinalBlock(bytes, 0, bytes.Length));
        }


    }

}

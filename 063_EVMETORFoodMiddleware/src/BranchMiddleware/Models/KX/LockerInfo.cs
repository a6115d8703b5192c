/*
 * Holds a locker record whose state, counts, dates and agent are all kept as strings, and offers
 * three helpers. CalcWebCount turns the registered and shop counts into a remaining count.
 * GetVersionDate turns a dotted version into a yyyyMMdd-style date string. GetBossQrParamEncStr
 * builds a JSON parameter string and passes it through AESEncrypt_boss to get Base64 ciphertext.
 * Apart from CalcWebCount reading RegistCount and ShopCount, the helpers depend only on their
 * arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.KX
{
    public class LockerInfo
    {
        public string StateCode { get; set; }
        public string LockerType { get; set; }
        public string LockerNo { get; set; }
        public string LockerSeriesNo { get; set; }
        public string Certigier { get; set; }
        public string RegistCount { get; set; }
        public string ShopCount { get; set; }
        public string WebCount { get; set; }
        /// <summary>
        /// Subtracts ShopCount from RegistCount and clamps the result at zero. For example, 10 and
        /// 3 give "7", 3 and 5 give "0", and any RegistCount of 0 or less gives "0". int.Parse
        /// throws if either count is null or not an integer.
        /// </summary>
        public string CalcWebCount()
        {
            int sc = int.Parse(RegistCount);
            int wr = int.Parse(ShopCount);
            if (sc <= 0)
            {
                return "0";
            }
            else
            {
                int wc = int.Parse(RegistCount) - int.Parse(ShopCount);
                return wc < 0 ? "0" : wc.ToString();
            }
        }
        public string LockerArea { get; set; }
        public string RegistTime { get; set; }
        public string BoughtTime { get; set; }
        public string AgentOfLocker { get; set; }

        public string AppVersionPublishDate { get; set; }

        #region 获取boss使用二维码参数
        /// <summary>
        /// Concatenates a flat JSON object with lockNo used for both No and IdHq, a fixed BranchNo
        /// of "0000" and BranchFlag of "0", an empty DllVer, and the current time. The result is
        /// encrypted with the key and vector strings held in the locals below.
        /// </summary>
        public string GetBossQrParamEncStr(string lockNo, string productId, string productName, string dbVer, string customer,string agent,string clientNum)
        {
            string keyBoss = "BOSS_AES_KEY";
            string vectorBoss = "BOSS_AES_IV";
            StringBuilder sb = new StringBuilder();
            sb.Append("{\"No\":\""+ lockNo +"\",");
            sb.Append(" \"ProductId\":\"" + productId + "\",");
            sb.Append(" \"ProductName\":\"" + productName + "\",");
            sb.Append(" \"ProductVer\":\"" + dbVer + "\",");
            sb.Append(" \"UserNum\":\"" + clientNum + "\",");
            sb.Append(" \"UserName\":\"" + customer + "\",");
            sb.Append(" \"BranchNo\":\"0000\",");
            sb.Append(" \"BranchFlag\":\"0\",");
            sb.Append(" \"IdHq\":\"" + lockNo + "\",");
            // Adding eight hours to UTC gives UTC+8 clock time no matter which time zone the
            // machine is set to.
            sb.Append(" \"Time\":\"" + DateTime.UtcNow.AddHours(8d).ToString("yyyy-MM-dd HH:mm:ss") + "\",");
            sb.Append(" \"CustName\":\"" + agent + "\",");
            sb.Append(" \"DllVer\":\"\"}");
            return LockerInfo.AESEncrypt_boss(sb.ToString(), "utf-8", keyBoss, vectorBoss);
        }
        #endregion

        #region 转换版本号得到发布日期
        /// <summary>
        /// Builds a date string from the first three dot-separated parts of a version. The major
        /// part picks the year, and the next two parts become month and day, each padded to two
        /// digits. For example, "10.5.3" gives "20230503" and "8.12.1" gives "20221201". Empty
        /// input, or fewer than three parts, returns today's date as yyyyMMdd. A major part other
        /// than 10, 9 or 8 leaves the year empty, so "7.4.2" gives "0402".
        /// </summary>
        internal string GetVersionDate(string version)
        {
            try
            {
                //yyyyMMdd
                string vDate = DateTime.Now.ToString("yyyyMMdd");
                if (!string.IsNullOrWhiteSpace(version))
                {
                    string[] verArry = version.Split('.');
                    if (verArry.Length >= 3)
                    {
                        string dateH = "";
                        // Majors 10 and 9 map to 2023, and 8 maps to 2022.
                        if (verArry[0] == "10" || verArry[0] == "9")
                        { dateH = "2023"; }
                        else if (verArry[0] == "8")
                        { dateH = "2022"; }
                        else
                        { dateH = ""; }

                        string dateM = verArry[1];
                        // Only a single-digit part gets padded; longer parts pass through
                        // unchanged.
                        if (verArry[1].Length < 2)
                        {
                            dateM = "0" + dateM;
                        }
                        string dateEnd = verArry[2];
                        if (dateEnd.Length < 2)
                        {
                            dateEnd = "0" + dateEnd;
                        }
                        vDate = dateH + dateM + dateEnd;
                    }
                }
                return vDate;
            }
            catch
            {
                // On any exception the method falls back to today's local date in yyyyMMdd form.
                return DateTime.Now.ToString("yyyyMMdd");
            }
        }
        #endregion
        /// <summary>
        /// Encrypts text with AES in CBC mode with PKCS7 padding and returns the ciphertext as
        /// Base64. The charset names the encoding used for the key, the vector and the plaintext.
        /// </summary>
        public static string AESEncrypt_boss(string toEncrypt, string charset, string key, string vector)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(charset);
            //32位KEY值
            Byte[] bKey = new Byte[32];
            //获得前32位字符Key值
            Array.Copy(encoding.GetBytes(key.PadRight(bKey.Length, ' ')),
                bKey, bKey.Length);

            //16位IV值
            Byte[] bVector = new Byte[16];
            //获得前16位字符Vector值
            Array.Copy(encoding.GetBytes(vector.PadRight(bVector.Length, ' ')),
                bVector, bVector.Length);
            byte[] Cryptograph = null;//加密后的密文
            //AES加密服务提供程序(CSP)的新实例
            System.Security.Cryptography.AesCryptoServiceProvider Algorithm = new System.Security.Cryptography.AesCryptoServiceProvider();
            //设置加密模式
            Algorithm.Mode = System.Security.Cryptography.CipherMode.CBC;
            //设置补码方式
            Algorithm.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            //创建基础加密转换的对称加密器对象
            System.Security.Cryptography.ICryptoTransform Transform = Algorithm.CreateEncryptor(bKey, bVector);
            Byte[] original =
                System.Text.Encoding.GetEncoding(charset).GetBytes(toEncrypt);
            // TransformFinalBlock encrypts the whole input in one call. PKCS7 rounds the output up
            // to the next multiple of 16 bytes, so 40 plaintext bytes become 48 bytes of
            // ciphertext, and an exact multiple gains a full extra block.
            Cryptograph = Transform.TransformFinalBlock(original, 0, original.Length);
            return Convert.ToBase64String(Cryptograph);
        }
    }
}

/*
 * Holds two groups of helpers. DESEncrypt and DESDecrypt turn text into Base64 DES ciphertext and
 * back, building an 8-byte key and IV from a key string; their one-argument overloads use a
 * built-in key and map empty input to "". MemAmountEncrypt and MemAmountDecrypt choose an amount
 * cipher from ClientContext.instance.ProductCode, lowercased. The choices are the issWCT.dll
 * functions declared in TON6AppContext, SQL functions in the configured database, Common.IssO2O,
 * or no change at all, and any other code throws. An amount must be decrypted under the same
 * product code it was encrypted with.
 */
using Dapper;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;



namespace JalviNo.Dinner.WCT3.KZClientService
{
    /// <summary>
    /// DES加密方式
    /// IssCore3.05.7.4
    /// </summary>
    public class DESHelper
    {
        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="originalValue">待加密的明文</param>
        /// <returns></returns>
        public static string DESEncrypt(string originalValue)
        {
            // Null or empty input returns "" without touching the cipher.
            if (string.IsNullOrEmpty(originalValue))
            {
                return "";
            }
            return DESEncrypt(originalValue, "YOUR_DES_KEY");
        }
        /// <summary>
        /// 有参加密
        /// </summary>
        /// <param name="originalValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESEncrypt(string originalValue, string key)
        {
            try
            {
                // Padding and then cutting makes every key exactly 8 characters: "ab" becomes
                // "ab12345678" and then "ab123456". The IV is built from the already padded key,
                // so its first 8 characters, and therefore the IV, equal the key.
                key = key + "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                // DES needs exactly 8 bytes. A non-ASCII character among the first 8 encodes to
                // more than one byte and throws, and this method turns that into "".
                cryptoProvider.Key = Encoding.UTF8.GetBytes(key);
                cryptoProvider.IV = Encoding.UTF8.GetBytes(iv);
                /**
                 * 注意：DESCryptoServiceProvider默认填充模式为PaddingMode.PKCS7，
                 *      python默认为PaddingMode.None,))
                 */
                ICryptoTransform ct = cryptoProvider.CreateEncryptor();
                byte[] bytes = Encoding.UTF8.GetBytes(originalValue);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(bytes, 0, bytes.Length);
                // FlushFinalBlock writes the last padded block; without it the output would lack
                // its final block.
                cs.FlushFinalBlock();
                cs.Close();
                // Any failure above falls through to return "", so an empty result can mean either
                // empty input or an encryption error.
                return Convert.ToBase64String(ms.ToArray());
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="encryptedValue">待解密的密文</param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptedValue)
        {
            if (string.IsNullOrEmpty(encryptedValue))
            {
                return "";
            }
            // Uses the same built-in key as the one-argument encrypt overload, so values from
            // DESEncrypt(string) decrypt here.
            return DESDecrypt(encryptedValue, "YOUR_DES_KEY");
        }
        /// <summary>
        /// 有参解密
        /// </summary>
        /// <param name="encryptedValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptedValue, string key)
        {
            try
            {
                // Key and IV are built exactly as in DESEncrypt, which decryption needs to get the
                // same text back.
                key = key + "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                cryptoProvider.Key = Encoding.UTF8.GetBytes(key);
                cryptoProvider.IV = Encoding.UTF8.GetBytes(iv);
                /**
                 * 注意：DESCryptoServiceProvider默认填充模式为PaddingMode.PKCS7，
                 *      python默认为PaddingMode.None,)
                 */
                ICryptoTransform ct = cryptoProvider.CreateDecryptor();
                // Input must be Base64 text from DESEncrypt. Anything else throws, and the catch
                // logs and rethrows it, whereas encryption returns "" on failure.
                byte[] bytes = Convert.FromBase64String(encryptedValue);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(bytes, 0, bytes.Length);
                cs.FlushFinalBlock();
                cs.Close();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                ClientLogger.Error("DES解密失败");
                throw;
            }
        }

        /// <summary>
        /// 消费金额统一入口
        /// </summary>
        /// <param name="inputAmt"></param>
        /// <returns></returns>
        public static string MemAmountEncrypt(decimal inputAmt)
        {
            // A null ProductCode throws NullReferenceException at the first ToLower call.
            string prodcode = ClientContext.instance.ProductCode;

            if(prodcode.ToLower() == "issrestv6" || prodcode.ToLower() == "issrestv8")
            {
                // The native function writes its result into this buffer, which holds at most 200
                // characters.
                int size = 200;
                StringBuilder sbBuffer = new StringBuilder(size);

                TON6AppContext.StringEncrypt(inputAmt.ToString(),sbBuffer,size);

                return sbBuffer.ToString();

            }else if (prodcode.ToLower() == "issfoodv6" || prodcode.ToLower() == "isskyv6" || prodcode.ToLower() == "issplazav5")
            {
                var conStr = ClientContext.instance.ConnectionString;

                using (var conn = new System.Data.SqlClient.SqlConnection(conStr))
                {
                    // A scalar function in the configured database does the encryption; the amount
                    // is passed in its string form.
                    var sql = "select dbo.f_m_encrypt(@amt)";
                    var res = conn.ExecuteScalar(sql, new { amt = inputAmt.ToString() }).ToString();
                    return res;
                }
            }
            else if(prodcode.ToLower() == "isscyms3"|| prodcode.ToLower() == "isscymsbs3")
            {
                // The amount goes through its string form and back to decimal before it reaches
                // IssO2O.
                return WCT3.KZClientService.Common.IssO2O.AmountEncrypt(decimal.Parse(inputAmt.ToString()));
            }else if(prodcode.ToLower() == "okjkv13" || prodcode.ToLower() == "okcyv13")//提供的接口直接使用，不进行加密处理
            {
                return inputAmt.ToString();
            }
            else
            {
                // Unknown product codes are logged and rejected, so none of them returns a value.
                ClientLogger.Error("未支持的产品类型");
                throw new Exception("未支持的产品类型");
            }

        }
        /// <summary>
        /// 金额解密统一入口
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static decimal MemAmountDecrypt(string inputStr)
        {
            string prodcode = ClientContext.instance.ProductCode;
            if (prodcode.ToLower() == "issrestv6" || prodcode.ToLower() == "issrestv8")
            {
                int size = 200;
                StringBuilder sbBuffer = new StringBuilder(size);

                TON6AppContext.StringDecrypt(inputStr,sbBuffer,size);

                var result = sbBuffer.ToString();

                // An empty native result is read as zero instead of failing inside
                // Convert.ToDecimal.
                if (string.IsNullOrEmpty(result))
                {
                    result = "0";
                }
                return Convert.ToDecimal(result);
                
            }
            else if (prodcode.ToLower() == "issfoodv6" || prodcode.ToLower() == "isskyv6" || prodcode.ToLower() == "issplazav5")
            {
                var conStr = ClientContext.instance.ConnectionString;

                using (var conn = new System.Data.SqlClient.SqlConnection(conStr))
                {
                    var sql = "select dbo.f_m_dencrypt(@input)";
                    var res = conn.ExecuteScalar(sql, new { input = inputStr }).ToString();
                    return Convert.ToDecimal(res);
                }
            }
            else if(prodcode.ToLower() == "isscyms3" || prodcode.ToLower() == "isscymsbs3")
            {
                decimal testTemp = 0;
                // A numeric zero such as "0" or "0.00" returns 0 without calling the decrypt
                // routine.
                if (decimal.TryParse(inputStr, out testTemp) && testTemp == 0)
                {
                    return 0;
                }
                return WCT3.KZClientService.Common.IssO2O.AmountDecrypt(inputStr);
            }else if (prodcode.ToLower() == "okjkv13" || prodcode.ToLower() == "okcyv13")//提供的加密接口直接使用，不进行加密处理
            {
                // Convert.ToDecimal parses with the current culture.
                return Convert.ToDecimal(inputStr);
            }else
            {
                ClientLogger.Error("未支持的产品类型");
                throw new Exception("未支持的产品类型");
            }
        }

    }
    /// <summary>
    /// 加密str操作
    /// </summary>
    public class TON6AppContext
    {

        /// <summary>
        /// 加密金额
        /// </summary>
        /// <param name="source">要进行加密的字符串</param>
        /// <param name="size">要加密字符串的长度</param>
        /// <param name="sbBuffer">内部的字符串缓冲区</param>
        /// <returns></returns>
        [DllImport("issWCT.dll", CharSet = CharSet.Ansi)]
        public static extern bool StringEncrypt(string source, StringBuilder sbBuffer, int size);

        /// <summary>
        /// 解密金额
        /// </summary>
        /// <param name="source">要进行解密的字符串</param>
        /// <param name="size">要解密字符串的长度</param>
        /// <param name="sbBuffer">内部的字符串缓冲区</param>
        /// <returns></returns>
        [DllImport("issWCT.dll", CharSet = CharSet.Ansi)]
        public static extern bool StringDecrypt(string source, StringBuilder sbBuffer, int size);
    }
}

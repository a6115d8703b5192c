/*
 * Encrypts and decrypts configuration text with DES. Key and IV both come from the first 8 hex
 * characters of the MD5 hash of the key string, computed by FormsAuthentication. Ciphertext is
 * written as uppercase hex, two characters per byte. Text bytes use Encoding.Default, so non-ASCII
 * text only round-trips under the same system code page. ConfigMgr uses the one-argument overloads
 * for each encrypted settings file.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using JalviNo.Dinner.WCT3.ClientService;

namespace JalviNo.Dinner.WCT3.Service
{
    /// <summary>
    /// 调用此加密算法前请先将 using System.Web.Security;        System.Web.dll 添加到工程
    /// </summary>
    public class DESEncrypt
    {
        /// <summary>
        /// 数据加密
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static string Encrypt(string Text)
        {
            return Encrypt(Text, "<CONFIG_DES_KEY>");
        }
        /// <summary>
        /// 数据加密
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Encrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(Text);
            // Key and IV are the same 8 ASCII characters, the start of the uppercase MD5 hex of
            // sKey; Decrypt must derive them identically.
            des.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            des.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            // DES with the default PKCS7 padding always adds padding. So 5 input bytes give 8
            // cipher bytes and 16 hex characters, while 8 input bytes give 16 bytes and 32
            // characters.
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
           
            return ret.ToString();
        }

        /// <summary>
        /// 数据解密
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static string Decrypt(string Text)
        {
            return Decrypt(Text, "<CONFIG_DES_KEY>");
        }
        /// <summary>
        /// 数据解密
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Decrypt(string Text, string sKey)
        {
            // Null or empty ciphertext decrypts to an empty string without touching DES.
            if (string.IsNullOrEmpty(Text)) return "";
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                int len;
                // Reads the hex two characters at a time. An odd trailing character is ignored,
                // and a non-hex pair throws and is handled by the catch below.
                len = Text.Length / 2;
                byte[] inputByteArray = new byte[len];
                int x, i;
                for (x = 0; x < len; x++)
                {
                    i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }

                des.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                des.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.Default.GetString(ms.ToArray());

            }
            catch (Exception)
            {
                // Logs the ciphertext, then throws a generic exception without the original as the
                // inner exception.
                ClientLogger.Error(Text + "解密失败！");
                throw new Exception("解密失败！");
            }
        }
    }
}

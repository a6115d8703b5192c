/*
 * Turns strings into uppercase hexadecimal DES ciphertext and back, using a key and IV both taken
 * from the first eight characters of the MD5 hex hash of a key string. CalSecritKey and
 * CalSecritKeyByDate build a plaintext, from two amounts or from a fixed prefix, the input and
 * today's date, and pass it through Encrypt with the default key. Decrypt reverses Encrypt only
 * when given the same key string and run under the same system default encoding, since both sides
 * convert text with Encoding.Default.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;

namespace EVMETOR.MobileShop.Common
{
    /// <summary>
    /// 加密解密类，运用DES加解密
    /// </summary>
    public class DESEncrypt
    {
        /// <summary>
        /// 计算secritKey
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="present"></param>
        /// <returns></returns>
        public static string CalSecritKey(decimal amount, decimal present)
        {
            // N2 formats each value with two decimals and the current culture's group separator,
            // so under en-US an amount of 1234.5 and a present of 0 give "1,234.50|0.00". Another
            // culture produces a different plaintext and so a different key.
            string str = Encrypt(string.Format("{0}|{1}", amount.ToString("N2"), present.ToString("N2")));

            return str;
        }

        /// <summary>
        /// 计算secritKey
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CalSecritKeyByDate(string str)
        {
            // The date is local time at the moment of the call, so the same str yields a different
            // result after midnight, and any check that recomputes it must run on the same day.
            string result = Encrypt("YOUR_SALT" + str + DateTime.Now.ToString("yyyyMMdd"));
            return result;
        }

        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Encrypt(string Text, string sKey = "YOUR_DES_KEY")
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(Text);
            // HashPasswordForStoringInConfigFile returns the MD5 hash as hex text, and its first 8
            // characters taken as ASCII make the 8-byte DES key. The IV below is derived the same
            // way, so it equals the key.
            des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block; without it the stream would be missing
            // the final ciphertext bytes.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, which is the form Decrypt parses
                // back.
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Decrypt(string Text, string sKey = "YOUR_DES_KEY")
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                int len;
                // With an odd-length input, the last character is dropped.
                len = Text.Length / 2;
                byte[] inputByteArray = new byte[len];
                int x, i;
                for (x = 0; x < len; x++)
                {
                    i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }
                des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.Default.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                // Any hex-parse, key or padding failure surfaces as this one generic exception,
                // and the original exception is not kept.
                throw new Exception("解密失败！");
            }
        }
    }
}

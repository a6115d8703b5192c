/*
 * Offers static helpers that Base64-encode and decode text in an encoding the caller chooses, and
 * that find the machine's public IP address. GetExternalIp downloads a web page and extracts the
 * address from its HTML with a regular expression. When the address cannot be found it falls back
 * to the loopback address.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Data;
using System.Net;
using EVMETOR.Win;


namespace EVMETOR.WCTQueuingNumServices
{
    public class ToolHelper
    {
        #region 加密解密
        /// <summary>
        /// base64加密，采用指定编码方式加密
        /// </summary>
        /// <param name="source">待加密的明文</param>
        /// <returns>加密后的字符串</returns>
        public static string Base64Encode(System.Text.Encoding encodeType, string source)
        {
            string encode = string.Empty;
            // A null source throws here, outside the try, because GetBytes needs a string.
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
           
            return encode;
        }

        /// <summary>
        /// base64解密，采用指定编码方式解密
        /// </summary>
        /// <param name="result">待解密的密文</param>
        /// <returns>解密后的字符串</returns>
        public static string Base64Decode(System.Text.Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // Input that is not valid Base64 throws here, before the try, so only a failure inside
            // GetString falls back to returning the input unchanged.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        #endregion

        public static string GetExternalIp()
        {
            try
            {
                string tempip = "";
                WebClient wc = new WebClient();
                // Encoding.Default decodes the page with the system's default code page.
                wc.Encoding = Encoding.Default;
                string webCode = wc.DownloadString("http://ip.chinaz.com/");
                ////获取IP的正则表达式
                const string regex = @"<dd class=""fz24"">([\s\S]+?)<\/dd>";
                // The address is the text inside the first dd element with class fz24; the
                // captured text is returned as is, with no trimming and no check that it is an IP.
                var mc = Regex.Match(webCode, regex, RegexOptions.Singleline);
                if (mc.Success && mc.Groups.Count > 1)
                {
                    tempip = mc.Groups[1].Value;
                    return tempip;
                }
                else
                {
                    // Loopback is returned both when the pattern is not found and, in the catch
                    // below, when the download throws, so callers cannot tell a failure from a
                    // real result.
                    return "127.0.0.1";
                }
            }
            catch (Exception)
            {
                return "127.0.0.1";
            }
        }
    }
}

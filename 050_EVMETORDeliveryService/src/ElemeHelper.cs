/*
 * Builds a request signature from a path, a parameter dictionary and a secret. The parameters are
 * sorted by key and each value is cleaned and URL-encoded before they are joined with '&'. GenSig
 * then hex-encodes the combined text with byte2hex and hashes that hex text with Hash_SHA_1.
 * UrlEncode is a separate helper that escapes every byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json.Linq;

namespace EVMETOR.DeliveryService
{
    public class ElemeHelper
    {
        /// <summary>
        /// Url编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); //默认是System.Text.Encoding.Default.GetBytes(str)
            for (int i = 0; i < byStr.Length; i++)
            {
                // Convert.ToString(b, 16) gives lowercase hex, padded here to two digits, so byte
                // 0x0A becomes "%0a"; every byte is escaped, including ASCII letters.
                sb.Append(@"%" + Convert.ToString(byStr[i], 16).PadLeft(2, '0'));
            }
            return (sb.ToString());
        }

        /// <summary>
        /// 获取参数内容按key升序并且为-：key=value则以&符组合
        /// </summary>
        /// <param name="params2"></param>
        /// <returns></returns>
        public static string ConcatParams(Dictionary<string, string> params2)
        {
            // Keys are sorted with the default string comparer, which is culture-sensitive, so the
            // order can differ from an ordinal sort for mixed-case or non-ASCII keys.
            string[] akeys = params2.Keys.ToArray();
            Array.Sort(akeys);//排序
            string strParams = "";
            foreach (var akey in akeys)
            {
                string key = akey;
                // A null value throws on ToString below, so every entry needs a value; an empty
                // dictionary yields an empty string.
                string value = params2[key];
                string strKey = HttpUtility.UrlEncode(key.ToString(), System.Text.Encoding.UTF8);
                //转换值中存在的空格、换行符为空''，存在大小写编码
                string slValue = value.ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "");
                //值编码为UTF-8 -> 大写十六进制{位码%XX} -> 加上key:key={%XX}
                value = HttpUtility.UrlEncode(System.Text.Encoding.UTF8.GetBytes(slValue)).ToUpper();
                // ToUpper above applies to the whole encoded value, not only the %XX digits, so
                // "ab c" becomes "abc" and then "ABC"; keys keep their case.
                strParams += "&" + strKey + "=" + value;
            }
            //移除首位&
            return strParams.TrimStart("&".ToArray());
        }

        /// <summary>
        /// 提取出基本的2进制数据转换为16进制
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string byte2hex(byte[] b)
        {
            //提取字符串
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < b.Count(); i++)
            {
                // Each byte contributes exactly two uppercase digits, e.g. {0x05, 0xAB} gives
                // "05AB".
                int n = b[i];
                if (n < 0)
                {
                    n = n + 256;
                }
                // X does not pad, so the leading zero is added here; byte 0x05 is emitted as "05".
                if (n < 16)//小于16的数据 则需要拼接0位串
                {
                    sb.Append("0");
                }
                //提取n的十六位进制转换结果
                sb.Append(n.ToString("X"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Example: "/api", {"b":"2","a":"1"} and secret "s" give "/api?a=1&amp;b=2s", with the
        /// secret appended directly. Its UTF-8 bytes become the hex text "2F6170693F...", and the
        /// SHA-1 of that hex text, not of the raw text, is returned as 40 lowercase characters.
        /// </summary>
        public static string GenSig(string pathUrl, Dictionary<string, string> paras, string consumerSecret)
        {
            string tmp = ConcatParams(paras);// API接口：获取按照key值升序，key=value组合，然后连接&
            tmp = pathUrl + "?" + tmp + consumerSecret;
            tmp = byte2hex(System.Text.Encoding.UTF8.GetBytes(tmp));
            tmp = Hash_SHA_1(tmp, false);
            return tmp;
        }

        /// <summary>
        /// Each digest byte is written by hand as two characters: the high nibble is byte/16 and
        /// the low nibble is byte%16, with 0x30 as '0' and 0x41 as 'A'. For example, 0xAB gives
        /// 171/16=10 -&gt; 'A' and 171%16=11 -&gt; 'B'.
        /// </summary>
        public static string Hash_SHA_1(string word, bool toUpper = true)
        {
            try
            {
                SHA1CryptoServiceProvider SHA1CSP = new SHA1CryptoServiceProvider();
                byte[] bytValue = Encoding.UTF8.GetBytes(word);
                byte[] bytHash = SHA1CSP.ComputeHash(bytValue);
                SHA1CSP.Clear();

                string sHash = "";
                string sTemp = "";
                for (int counter = 0; counter < bytHash.Count(); counter++)
                {
                    long i = bytHash[counter] / 16;
                    if (i > 9)
                    {
                        sTemp = ((char)(i - 10 + 0x41)).ToString();
                    }
                    else
                    {
                        sTemp = ((char)(i + 0x30)).ToString();
                    }

                    i = bytHash[counter] % 16;
                    if (i > 9)
                    {
                        sTemp += ((char)(i - 10 + 0x41)).ToString();
                    }
                    else
                    {
                        sTemp += ((char)(i + 0x30)).ToString();
                    }
                    sHash += sTemp;
                }
                return toUpper ? sHash : sHash.ToLower();
            }
            catch (Exception ex)
            {
                // Any failure surfaces as a plain Exception carrying only the original message.
                throw new System.Exception(ex.Message);
            }
        }
    }
}

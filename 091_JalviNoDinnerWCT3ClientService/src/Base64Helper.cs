/*
 * Converts strings to and from Base64, through UTF-8 bytes by default, with overloads that take
 * another Encoding. If the last conversion step fails, each method returns its input unchanged.
 */
using System;
using System.Text;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public class Base64Helper
    {

        /// <summary>
        /// 把字符串转成Base64
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Base64Encode(string source)
        {
            return Base64Encode(Encoding.UTF8, source);
        }

        /// <summary>
        /// 把字符串转成Base64
        /// </summary>
        /// <param name="encodeType">编码格式 参考 System.Text.Encoding 枚举值</param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            //把字符串编码成byte格式
            byte[] bytes = encodeType.GetBytes(source);
            // Only the Base64 step is guarded; GetBytes runs before the try, so a null source
            // throws to the caller instead of falling back.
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
        /// 将Base64转成普通字符串
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string Base64Decode(string result)
        {
            return Base64Decode(Encoding.UTF8, result);
        }

        /// <summary>
        /// 将Base64转成普通字符串
        /// </summary>
        /// <param name="encodeType">编码格式 参考 System.Text.Encoding 枚举值</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // Malformed Base64 throws FormatException to the caller because this conversion sits
            // outside the try; only the text decoding below falls back to returning the input.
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
    }
}

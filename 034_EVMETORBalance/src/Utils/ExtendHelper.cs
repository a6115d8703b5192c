/*
 * Provides extension methods for an MD5 hex digest, a Unix-epoch seconds count and Base64 text.
 * Both string methods encode the text as UTF-8 first, so the result does not depend on the system
 * code page.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EVMETOR.Balance.Utils
{
    /// <summary>
    /// 扩展方法类
    /// </summary>
    public static class ExtendHelper
    {
        /// <summary>
        /// 获取MD5加密字符串（32位小写）
        /// </summary>
        /// <param name="param">需要加密的字符串</param>
        public static string GetMD5(this string param)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); //实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(param));
            md5.Clear();
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // The "x2" format gives two lowercase hex digits per byte, so the 16-byte digest
                // becomes a 32-character string.
                result.Append(bytes[i].ToString("x2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// 将日期转换成时间戳（精确到秒）
        /// </summary>
        /// <param name="time">日期</param>
        public static long DateTimeToTimeStamp(this DateTime time)
        {
            // The epoch value has Kind Unspecified and DateTime subtraction ignores Kind, so a
            // local time is counted as if it were UTC.
            TimeSpan t = time - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Convert.ToInt64 rounds fractional seconds to the nearest even value instead of
            // truncating: 2.5 s gives 2 and 3.5 s gives 4.
            return Convert.ToInt64(t.TotalSeconds);
        }

        /// <summary>
        /// 将字符串转换成Base64字符串
        /// </summary>
        /// <param name="param">需要需要转换字符串</param>
        public static string GetBase64(this string param)
        {
            return Convert.ToBase64String(
                Encoding.UTF8.GetBytes(param));
        }
    }
}

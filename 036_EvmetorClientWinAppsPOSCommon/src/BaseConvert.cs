/*
 * Converts a non-negative decimal number string to base 58 or base 62. It parses the string as a
 * BigInteger, so input of any length works, then takes remainders to build digits from the right.
 * Each method returns the first character of its alphabet for zero.
 */
using System.Numerics;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 进制转换器
    /// </summary>
    public class BaseConvert
    {
        /// <summary>
        /// 58进制转换
        /// </summary>
        static readonly string base58Digits = "123456789abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ";

        /// <summary>
        /// 将十进制数字字符串转换为58进制
        /// </summary>
        /// <param name="decimalString"></param>
        /// <returns></returns>
        public static string ConvertTo58Base(string decimalString)
        {
            // BigInteger.Parse throws on text that is not an integer, and a negative value skips
            // the loop and returns an empty string.
            var n = BigInteger.Parse(decimalString);
            if (n == 0)
            {
                return base58Digits[0].ToString();
            }
            var result = string.Empty;
            while (n > 0)
            {
                var digitItem = BigInteger.Remainder(n, base58Digits.Length);
                result = base58Digits[((int)digitItem)].ToString() + result;
                n = n / base58Digits.Length;
            }
            return result;
        }

        /// <summary>
        /// 62进制
        /// </summary>
        static readonly string base62Digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// 将十进制数字字符串转换为62进制
        /// </summary>
        /// <param name="decimalString"></param>
        /// <returns></returns>
        public static string ConvertTo62Base(string decimalString)
        {
            var n = BigInteger.Parse(decimalString);
            if (n == 0)
            {
                return base62Digits[0].ToString();
            }
            var result = string.Empty;
            while (n > 0)
            {
                var digitItem = BigInteger.Remainder(n, base62Digits.Length);
                // For "100": 100 % 62 = 38, which is 'C', then 1 gives '1', so the result is "1C".
                result = base62Digits[((int)digitItem)].ToString() + result;
                n = n / base62Digits.Length;
            }
            return result;
        }
    }
}

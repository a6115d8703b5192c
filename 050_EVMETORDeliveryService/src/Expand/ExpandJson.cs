/*
 * Extension helpers that turn any object into JSON text, parse JSON text into a typed object with
 * a fixed date pattern, and hash a string to hexadecimal MD5; the three methods share no state.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Security.Cryptography;
using System.Text;

namespace EVMETOR.DeliveryService.Expand
{
    public static class ExpandJson
    {
        /// <summary>
        /// 转成Json
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToJson(this object value)
        {
            // A null object yields an empty string rather than the JSON literal null.
            if (value == null)
            {
                return string.Empty;
            }

            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// JSON字符串转成Object对象
        /// </summary>
        /// <param name="value">JSON字符串</param>
        /// <returns></returns>
        public static T ToObject<T>(this string value)
        {
            IsoDateTimeConverter dateConverter = new IsoDateTimeConverter();
            // DateTime values go through the converter with this pattern: four-digit year, 24-hour
            // clock, seconds, and no fraction or time zone.
            dateConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.DeserializeObject<T>(value, dateConverter);
        }

        /// <summary>
        /// 获取MD5值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToMd5(this string value)
        {
            // The text is hashed as its UTF-8 bytes, so the same string gives the same hash
            // whatever the machine's code page.
            byte[] targetBytes = Encoding.UTF8.GetBytes(value);

            byte[] resultBytes;
            using (MD5CryptoServiceProvider md5Service = new MD5CryptoServiceProvider())
            {
                resultBytes = md5Service.ComputeHash(targetBytes);
            }

            // BitConverter writes the 16 hash bytes as "AB-01-…"; removing the dashes leaves 32
            // uppercase hex characters.
            string resultStr = BitConverter.ToString(resultBytes).Replace("-", "");

            return resultStr;
        }

    }
}

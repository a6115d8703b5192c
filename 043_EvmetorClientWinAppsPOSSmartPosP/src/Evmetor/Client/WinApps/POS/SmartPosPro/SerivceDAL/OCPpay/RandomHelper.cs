/*
 * Static helpers that return a Unix-seconds timestamp string and a random GUID string.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    public class RandomHelper
    {
        /// <summary>
        /// 生成时间戳
        /// </summary>
        /// <returns></returns>
        public static string GetTimestamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, ties to
            // even, e.g. 1.6 s gives 2.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 生成随机字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetGuidstr(string type = "N")
        {
            // The default "N" format gives 32 hex digits without hyphens.
            return Guid.NewGuid().ToString(type);
        }
    }
}

/*
 * Looks up one value in a comma-separated Key=Value string.
 */
using System;
using System.Linq;

namespace EVMETOR.Hardware.Printer.Driver
{
    public static class ConnectionParse
    {
        /// <summary>
        /// 从连接字符串中解析所需要的值
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string ParseConnection(string Connection, string Key)
        {
            // The match is a case-insensitive prefix test, so the first segment starting with Key
            // wins. Substring then skips Key plus one character: "Port" in "IP=x,Port=9100" gives
            // "9100", and a missing key gives "".
            string query = Connection.Split(',').FirstOrDefault(s => s.IndexOf(Key, StringComparison.CurrentCultureIgnoreCase) == 0);
            if (query != null)
            {
                return query.Substring(Key.Length + 1);
            }
            return "";
        }
    }
}

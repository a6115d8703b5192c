/*
 * Reads one value from a comma-separated Key=Value string.
 */
using System;
using System.Linq;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 解析形如 Key=Value,Key=Value 的连接字符串。
    /// </summary>
    public static class ConnectionParse
    {
        public static string ParseConnection(string Connection, string Key)
        {
            string[] items = Connection.Split(',');
            string item = items.FirstOrDefault(query => query.IndexOf(Key, StringComparison.CurrentCultureIgnoreCase) == 0);
            if (item != null)
                return item.Substring(Key.Length + 1);
            return "";
        }
    }
}

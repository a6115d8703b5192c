using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// INI文件读写([节] 键=值),文件按系统默认编码读写
    /// </summary>
    public static class IniFileHelper
    {
        private static readonly object _locker = new object();

        private static bool IsSection(string line, string section)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]") && string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 读取键值;文件、节或键不存在时返回def
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return def;
            }
            string[] lines;
            lock (_locker)
            {
                lines = File.ReadAllLines(filePath, Encoding.Default);
            }
            bool inSection = false;
            foreach (string line in lines)
            {
                string t = line.Trim();
                if (t.StartsWith("["))
                {
                    inSection = IsSection(t, section);
                    continue;
                }
                int eq = t.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return t.Substring(eq + 1).Trim();
                }
            }
            return def;
        }

        /// <summary>
        /// 写入键值(文件、节不存在时创建),成功返回1
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            lock (_locker)
            {
                List<string> lines = File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default).ToList() : new List<string>();
                int start = lines.FindIndex(l => IsSection(l, section));
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                    if (end < 0) end = lines.Count;
                    int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") && string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
                    if (at >= 0)
                    {
                        lines[at] = key + "=" + value;
                    }
                    else
                    {
                        lines.Insert(end, key + "=" + value);
                    }
                }
                string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                File.WriteAllLines(filePath, lines, Encoding.Default);
                return 1;
            }
        }
    }
}

using System.IO;
using System.Text;

namespace ViceDisplay
{
    /// <summary>
    /// ini 配置文件读写（[section] key=value）
    /// </summary>
    public static class IniFile
    {
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath))
                return def;
            string current = null;
            foreach (string raw in File.ReadAllLines(filePath, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (current != null && string.Equals(current, section, System.StringComparison.OrdinalIgnoreCase))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return def;
        }

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            var lines = new System.Collections.Generic.List<string>(File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default) : new string[0]);
            int sectionAt = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (sectionAt >= 0) { end = i; break; }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, System.StringComparison.OrdinalIgnoreCase))
                        sectionAt = i;
                }
                else if (sectionAt >= 0)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(filePath, lines.ToArray(), Encoding.Default);
                        return 1;
                    }
                }
            }
            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                end = lines.Count;
            }
            lines.Insert(end, key + "=" + value);
            File.WriteAllLines(filePath, lines.ToArray(), Encoding.Default);
            return 1;
        }
    }
}

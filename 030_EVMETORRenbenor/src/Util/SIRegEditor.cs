using System;
using Microsoft.Win32;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// SIRegEditor 注册表读写，路径以根键名开头(如 HKEY_LOCAL_MACHINE\SOFTWARE\...)
    /// </summary>
    public static class SIRegEditor
    {
        private static RegistryKey OpenKey(string regPath, bool create)
        {
            int pos = regPath.IndexOf('\\');
            string root = pos < 0 ? regPath : regPath.Substring(0, pos);
            string sub = pos < 0 ? string.Empty : regPath.Substring(pos + 1);
            RegistryKey rootKey;
            switch (root.ToUpper())
            {
                case "HKEY_LOCAL_MACHINE": case "HKLM": rootKey = Registry.LocalMachine; break;
                case "HKEY_CURRENT_USER": case "HKCU": rootKey = Registry.CurrentUser; break;
                case "HKEY_CLASSES_ROOT": rootKey = Registry.ClassesRoot; break;
                case "HKEY_USERS": rootKey = Registry.Users; break;
                default: rootKey = Registry.LocalMachine; sub = regPath; break;
            }
            return create ? rootKey.CreateSubKey(sub) : rootKey.OpenSubKey(sub);
        }

        public static bool CheckRegistryPath(string regPath)
        {
            using (RegistryKey key = OpenKey(regPath, false))
            {
                return key != null;
            }
        }

        public static string GetRegistryKey(string regPath, string name, string defValue = "")
        {
            using (RegistryKey key = OpenKey(regPath, false))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defValue : value.ToString();
            }
        }

        public static void SetRegistryKey(string regPath, string name, string value)
        {
            using (RegistryKey key = OpenKey(regPath, true))
            {
                key.SetValue(name, value ?? string.Empty);
            }
        }
    }
}

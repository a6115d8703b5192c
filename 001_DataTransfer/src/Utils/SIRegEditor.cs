using System;
using Microsoft.Win32;

namespace DataTransfer.Utils
{
    /// <summary>
    /// Reads the application's settings from the registry; paths are full key names such as
    /// HKEY_LOCAL_MACHINE\SOFTWARE\... (a path without a hive is read under HKEY_LOCAL_MACHINE).
    /// </summary>
    public static class SIRegEditor
    {
        private static RegistryKey OpenKey(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            RegistryKey root = Registry.LocalMachine;
            int index = path.IndexOf('\\');
            string hive = index < 0 ? path : path.Substring(0, index);
            if (hive.StartsWith("HKEY_", StringComparison.OrdinalIgnoreCase))
            {
                if (hive.Equals("HKEY_CURRENT_USER", StringComparison.OrdinalIgnoreCase)) root = Registry.CurrentUser;
                else if (hive.Equals("HKEY_CLASSES_ROOT", StringComparison.OrdinalIgnoreCase)) root = Registry.ClassesRoot;
                else if (hive.Equals("HKEY_USERS", StringComparison.OrdinalIgnoreCase)) root = Registry.Users;
                path = index < 0 ? string.Empty : path.Substring(index + 1);
            }
            return path.Length == 0 ? root : root.OpenSubKey(path);
        }

        /// <summary>
        /// Whether the key exists.
        /// </summary>
        public static bool CheckRegistryPath(string path)
        {
            using (RegistryKey key = OpenKey(path))
            {
                return key != null;
            }
        }

        /// <summary>
        /// The value's text, or defaultValue when the key or the value is missing.
        /// </summary>
        public static string GetRegistryKey(string path, string name, string defaultValue)
        {
            using (RegistryKey key = OpenKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }
    }
}

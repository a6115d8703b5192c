using System;
using Microsoft.Win32;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 注册表读写 with a full key path ("HKEY_LOCAL_MACHINE\SOFTWARE\..."): the helper keeps the
    /// process that runs for a shop and branch there.
    /// </summary>
    public static class SIRegHelper
    {
        public static string GetRegistryKey(string keyName, string valueName, string defaultValue)
        {
            try
            {
                object value = Registry.GetValue(keyName, valueName, defaultValue);
                return value == null ? defaultValue : value.ToString();
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool SetRegistryKey(string keyName, string valueName, string value)
        {
            try
            {
                Registry.SetValue(keyName, valueName, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

using System;
using Microsoft.Win32;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 注册表读写，键名为完整路径（HKEY_LOCAL_MACHINE\...）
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
            catch (Exception ex)
            {
                ProtectorUtil.Log("读取注册表失败：" + keyName + " " + ex.Message);
                return defaultValue;
            }
        }

        public static void SetRegistryKey(string keyName, string valueName, string value)
        {
            Registry.SetValue(keyName, valueName, value);
        }
    }
}

/*
 * Reads and writes INI file values through the Win32 private profile functions in kernel32.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace JalviNo.Dinner.MobileShop.ClientService.Util
{
    public class IniFileHelper
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        /// <summary>
        /// 设置本地系统参数
        /// </summary>
        /// <param name="section">服务名称，例如：app_id</param>
        /// <param name="key">key</param>
        /// <param name="value">值</param>
        /// <param name="filePath">文件的路径+/SysConfig.ini</param>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Passes straight through to WritePrivateProfileString, whose result is nonzero on
            // success and zero on failure.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 获取本地系统参数
        /// </summary>
        /// <param name="section">服务名称，例如：app_id</param>
        /// <param name="key">key</param>
        /// <param name="def">默认值</param>
        /// <param name="filePath">文件的路径+/SysConfig.ini</param>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns def at once, without calling Win32.
            if (!System.IO.File.Exists(filePath))
            {
                return def;
            }
            StringBuilder temp = new StringBuilder(32767);
            // The buffer holds up to 32767 characters. When the key or section is absent, Win32
            // copies def into it, so the caller gets def in both the missing-file and missing-key
            // cases.
            int i = GetPrivateProfileString(section, key, def, temp, 32767, filePath);
            return temp.ToString();
        }
    }
}

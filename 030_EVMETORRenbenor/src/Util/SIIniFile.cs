/*
 * Reads and writes INI-file values through the Windows profile-string functions in kernel32. Each
 * call passes the section, key, value or default, and file path straight to the API.
 */
using System.Text;
using System.Runtime.InteropServices;
namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// INI.CS
    /// </summary>
    public static class SIIniFile
    {
        #region api设置
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);

        #endregion
        
        #region   直接作用于文件

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
             // The API's int result is widened to long; zero means the write failed.
             return WritePrivateProfileString(section, key, value, filePath);
        }

        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A value longer than 254 characters is cut off, because the buffer holds 255
            // including the terminating null. A missing key yields def.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }
        #endregion



    }
}

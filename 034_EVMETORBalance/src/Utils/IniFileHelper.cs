/*
 * Reads and writes INI values through the Win32 GetPrivateProfileString and
 * WritePrivateProfileString functions. Reads return the given default when the file does not
 * exist.
 */
namespace EVMETOR.Balance.Utils
{
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    internal static class IniFileHelper
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return def;
            }
            // The buffer holds 0x7fff characters, and the API truncates longer values to fit.
            StringBuilder retVal = new StringBuilder(0x7fff);
            GetPrivateProfileString(section, key, def, retVal, 0x7fff, filePath);
            return retVal.ToString();
        }

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Returns the Win32 result directly, nonzero on success and zero on failure. There is
            // no existence check here, and the API creates the file when it is missing.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
    }
}

/*
 * Reads and writes key/value pairs in INI-style files through the kernel32 profile-string
 * functions, so it runs only on Windows. Each call names the section, key and file path, and no
 * state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace EvmeTor.Einvoice.FP
{
   public class IniHelper
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);


       /// <summary>
       /// 设置本地系统参数
       /// </summary>
       /// <param name="section"></param>
       /// <param name="key"></param>
       /// <param name="value"></param>
       /// <param name="filePath"></param>
      /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, String filePath)
        {
            // The unchecked cast keeps only the low 32 bits of the native result before widening
            // back to long.
            return unchecked((int)WritePrivateProfileString(section, key, value, filePath));
        }

       /// <summary>
       /// 获取本地系统参数
       /// </summary>
       /// <param name="section"></param>
       /// <param name="key"></param>
       /// <param name="def"></param>
       /// <param name="filePath"></param>
       /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def,String filePath)
        {
            // A missing file returns def without calling the API; an existing file without the key
            // also yields def, because the API copies the default into the buffer.
            if (!File.Exists(filePath))
            {
                return def;
            }
            // 32767 is passed as the buffer capacity, so a longer value is cut to fit.
            StringBuilder temp = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, temp, 32767, filePath);
            return temp.ToString();

        }
    }
}

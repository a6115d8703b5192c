/*
 * Thin wrappers over the Windows kernel32 profile functions for reading and writing ini files.
 * Reads go into a fixed 255-character buffer, and section enumeration calls the same entry point
 * with a null section and key, which fills a byte buffer with zero-terminated section names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    public static class SIIniFile
    {
        #region 导入DLL

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern int WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern uint GetPrivateProfileStringA(string section, string key, string def, Byte[] retVal, int size, string filePath);

        #endregion


        #region 写入ini文件

        /// <summary>
        /// 向本地文件写入数据 
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Returns the Win32 result, nonzero on success, widened to long; the Windows call
            // creates the file, section or key when missing.
            return WritePrivateProfileString(section, key, value, filePath);
        }
        #endregion

        #region Read 读取ini文件

        /// <summary>
        /// 从本地文件读取数据 
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // The buffer holds 255 characters including the terminator, so longer values come back
            // truncated; a missing key or file yields def.
            System.Text.StringBuilder retStr = new System.Text.StringBuilder(255);

            int i = GetPrivateProfileString(section, key, def, retStr, 255, filePath);

            return retStr.ToString();
        }

        #endregion

        // 枚举出当前配置文件下所有的节  
        public static List<string> ReadSections(string filePath)
        {
            List<string> ret = new List<string>();
            // With a null section and key, GetPrivateProfileString writes every section name into
            // the buffer, each ended by a zero byte, and returns the length of that list; the 64
            // KB buffer bounds how many names fit.
            Byte[] buf = new Byte[65536];
            uint len = GetPrivateProfileStringA(null, null, null, buf, buf.Length, filePath);
            int j = 0;
            // Each zero byte ends a name that began at j; for example bytes "A\0CONFIG\0B\0" yield
            // ["A", "B"], because the section named CONFIG is left out.
            for (int i = 0; i < len; i++)
                if (buf[i] == 0)
                {
                    if (System.Text.Encoding.Default.GetString(buf, j, i - j) != "CONFIG")
                    {
                        ret.Add(System.Text.Encoding.Default.GetString(buf, j, i - j));
                    }
                    j = i + 1;
                }
            return ret;
        } 

    }
}

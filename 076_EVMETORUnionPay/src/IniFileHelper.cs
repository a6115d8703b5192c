/*
 * Reads and writes INI-file entries through the Windows profile-string functions in kernel32. Each
 * public method passes its section, key and file path straight through to the matching native
 * call.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace EVMETOR.UnionPay
{
    public static class IniFileHelper
    {

        #region  dll的API函数
        /// 写入ini文件
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string strSection,
          string strKey, string strVal, string strFilePath);
        /// 读取ini文件
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection,
          string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        #endregion

        #region Public Method

        /// <summary>
        /// 设置ini文件指定节点的值
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">节点名称</param>
        /// <param name="value">设置的值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns>返回写入结果</returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // The native result is nonzero on success and zero on failure, and it is widened to
            // long here.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 获取ini文件指定节点的值
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">节点名称</param>
        /// <param name="def">默认值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns>返回Value值</returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns the default without calling the native function.
            if (!File.Exists(filePath))
            {
                return def;
            }
            // The size passed, 0x7fff, equals the 32767-character buffer, so values longer than
            // that are cut off. The native character count is not used, and the builder's text is
            // returned instead.
            StringBuilder builder = new StringBuilder(32767);
            int profileString = GetPrivateProfileString(section, key, def, builder, 0x7fff, filePath);
            return builder.ToString();
        }

        #endregion

    }
}

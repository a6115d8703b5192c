using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
public static class BankIniFileHelper
{
    #region Ini文件目录读写操作

    /// <summary>
    /// 在 ini中写入值
    /// </summary>
    /// <param name="strSection">节</param>
    /// <param name="strKey">关键</param>
    /// <param name="strVal">值</param>
    /// <param name="strFilePath">文件路径</param>
    /// <returns></returns>
    [DllImport("kernel32")]
    private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

    /// <summary>
    /// 读取ini
    /// </summary>
    /// <param name="strSection"></param>
    /// <param name="strKey"></param>
    /// <param name="strDef"></param>
    /// <param name="retVal"></param>
    /// <param name="iSize">大小</param>
    /// <param name="strfilePath"></param>
    /// <returns></returns>
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

    /// <summary>
    /// 将值写入ini
    /// </summary>
    /// <param name="section"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static long SetLocalSysParam(string section, string key, string value, string filePath)
    {
        return WritePrivateProfileString(section, key, value, filePath);
    }

    /// <summary>
    /// 在指定参数中、获取ini文件里对应的值
    /// </summary>
    /// <param name="section"></param>
    /// <param name="key"></param>
    /// <param name="def"></param>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static string GetLocalSysParam(string section, string key, string def, string filePath)
    {
        if (File.Exists(filePath) == false)
            return def;
        StringBuilder value = new StringBuilder(32767);
        GetPrivateProfileString(section, key, def, value, 32767, filePath);
        return value.ToString().Trim();
    }

    public static string Read(string path)
    {

        using (StreamReader sr = new StreamReader(path, Encoding.Default))
        {
            String line;
            string result = "";
            while ((line = sr.ReadLine()) != null)
            {
                result = result + line.ToString();
            }
            return result;
        }
    }
    #endregion
}
}

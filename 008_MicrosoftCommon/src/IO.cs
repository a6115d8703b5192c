using System;
using System.IO;
using System.Text;

namespace Microsoft.Common
{
    /// <summary>
    /// 文件读写辅助类
    /// </summary>
    public class IO
    {
        /// <summary>
        /// 读取文件的全部字节
        /// </summary>
        public static byte[] GetBytes(string _fileName)
        {
            return File.ReadAllBytes(_fileName);
        }

        /// <summary>
        /// 读取文本文件
        /// </summary>
        public static string ReadStrFromFile(string _fileName)
        {
            return File.ReadAllText(_fileName, Encoding.Default);
        }

        /// <summary>
        /// 把字符串写入文件
        /// </summary>
        /// <param name="_isAppend">是否追加到文件末尾</param>
        /// <param name="_isGB2312">是否按gb2312编码写入（否则为系统默认编码）</param>
        public static void WriteStrToFile(string _fileName, string _content, bool _isAppend, bool _isGB2312)
        {
            string _dir = Path.GetDirectoryName(Path.GetFullPath(_fileName));
            if (!Directory.Exists(_dir))
                Directory.CreateDirectory(_dir);
            Encoding _encoding = _isGB2312 ? Encoding.GetEncoding("gb2312") : Encoding.Default;
            using (StreamWriter _writer = new StreamWriter(_fileName, _isAppend, _encoding))
            {
                _writer.Write(_content);
            }
        }
    }
}

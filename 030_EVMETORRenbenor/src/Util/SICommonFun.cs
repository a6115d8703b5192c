/*
 * Static string, date and zip helpers. IsOverChar measures text in Encoding.Default bytes and
 * builds a limit message. GetDecoderStr cuts text to a byte count without splitting a multi-byte
 * character. IsDateTime tests parseability by catching the exception from DateTime.Parse. UnZip
 * extracts a zip with SharpZipLib, drops the first backslash-delimited folder from each entry
 * name, and skips entries that would land outside the target folder.
 */
using System;
using System.Text;
using System.IO;
namespace EVMETOR.Renbenor.Util
{
    public class SICommonFun
    {
        /// <summary>
        /// The constructor is empty, and every method in the class is static, so no instance is
        /// needed.
        /// </summary>
        public SICommonFun()
        {
        }

        #region 判断字符的长度
        /// <summary>
        /// 判断字符的长度
        /// </summary>
        /// <param name="charMess">传入的字符</param>
        /// <param name="charName">字符的名称</param>
        /// <param name="maxLength">定义的最大长度</param>
        /// <param name="refMessage">返回提示的信息</param>
        /// <returns>布尔值</returns>
        public static bool IsOverChar(string charMess, string charName, int maxLength, ref string refMessage)
        {
            // charMess must not be null, because Trim is called on it. Whitespace-only text counts
            // as within the limit and clears the message.
            if (string.IsNullOrEmpty(charMess.Trim()))
            {
                refMessage = string.Empty;
                return false;
            }
            // The count is in Encoding.Default bytes. With a double-byte code page such as GBK,
            // "中文ab" gives 6 bytes, which exceeds a maxLength of 5. Where Encoding.Default is
            // UTF-8, each Chinese character counts as 3 bytes instead of the 2 the message
            // mentions.
            byte[] bytestr = System.Text.Encoding.Default.GetBytes(charMess);
            int countstr = bytestr.Length;
            // A byte count equal to maxLength is still allowed; only a strictly larger count
            // reports an overrun.
            if (countstr > maxLength)
            {
                refMessage = string.Format("{0}的最大字符数为{1}\r\n当前字符数为{2}(一个汉字充当两个字符)", charName, maxLength, countstr);
                return true;
            }
            else
            {
                refMessage = string.Empty;
                return false;
            }
        }
        /// <summary>
        /// 判断字符的长度
        /// </summary>
        /// <param name="charMess">传入的字符</param>
        /// <param name="charName">字符的名称</param>
        /// <param name="maxLength">定义的最大长度</param>
        /// <param name="refMessage">返回提示的信息</param>
        /// <param name="rowIndex">行数</param>
        /// <returns>布尔值</returns>
        public static bool IsOverChar(string charMess, string charName, int maxLength, ref string refMessage, int rowIndex)
        {
            // This is the same check as the overload above, but the message also names rowIndex so
            // grid validation can point at the row.
            if (string.IsNullOrEmpty(charMess.Trim()))
            {
                refMessage = string.Empty;
                return false;
            }
            byte[] bytestr = System.Text.Encoding.Default.GetBytes(charMess);
            int countstr = bytestr.Length;
            if (countstr > maxLength)
            {
                refMessage = string.Format("{0}的最大字符数为{1}\r\n当前第{2}行字符数为{3}(一个汉字充当两个字符)", charName, maxLength, rowIndex, countstr);
                return true;
            }
            else
            {
                refMessage = string.Empty;
                return false;
            }
        }
        #endregion

        #region 时间校验
        public static bool IsDateTime(string timeValue)
        {
            try
            {
                // DateTime.Parse uses the current culture, so the same text can pass on one
                // machine and fail on another. A null input throws inside the try and returns
                // false.
                DateTime time = DateTime.Parse(timeValue);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region zip解压操作[调用第三方函数库]
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="FileToUpZip">需要进行解压的文件路径</param>
        /// <param name="ZipedFolder">解压后释放的路径</param>
        public static void UnZip(string FileToUpZip, string ZipedFolder)
        {
            // A missing zip file returns without any error, so callers cannot tell it apart from
            // an empty archive.
            if (!File.Exists(FileToUpZip))
            {
                return;
            }

            if (!Directory.Exists(ZipedFolder))
            {
                Directory.CreateDirectory(ZipedFolder);
            }

            // The trailing separator keeps the prefix check below exact. Without it, a target of
            // "C:\out" would also accept a path under "C:\out2".
            string baseDir = Path.GetFullPath(ZipedFolder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }

            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = null;
            ICSharpCode.SharpZipLib.Zip.ZipEntry ent = null;
            string fileName;
            FileStream fs = null;
            try
            {
                zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(FileToUpZip));
                while ((ent = zipStream.GetNextEntry()) != null)
                {
                    try
                    {
                        // Entries with an empty name are skipped. Directory entries are skipped
                        // too, because folders are created from each file's own path below.
                        if (!string.Empty.Equals(ent.Name))
                        {
                            if (ent.IsDirectory)//文件夹,在创建文件前创建其所在路径
                            {
                                continue;
                            }
                            else if (ent.IsFile)
                            {                                
                                // Only text up to the first backslash is removed. "pkg\sub\a.txt"
                                // becomes "sub\a.txt", while "pkg/sub/a.txt" has no backslash and
                                // keeps its name.
                                int index = ent.Name.IndexOf("\\");
                                string fname = ent.Name; 
                                                                
                                if (index >= 0)
                                {
                                    fname = ent.Name.Substring(index + 1);
                                }
                                fileName = Path.Combine(ZipedFolder, fname);
                                string fullName = Path.GetFullPath(fileName);
                                // The full-path check rejects names that climb out. For example
                                // "..\..\x" becomes "..\x" after the strip, resolves outside
                                // baseDir and is skipped.
                                if (!fullName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;//释放路径必须位于解压目录之内
                                }
                                Directory.CreateDirectory(Path.GetDirectoryName(fullName));

                                if (File.Exists(fileName))
                                {                                    
                                    // Attributes are reset to Normal so that File.Create can
                                    // overwrite an existing read-only file.
                                    File.SetAttributes(fileName, FileAttributes.Normal);
                                }
                                fs = File.Create(fileName);
                                int size = 2048;
                                byte[] data = new byte[2048];
                                // The current entry is copied in 2048-byte chunks until Read
                                // returns zero, which marks the end of that entry, not of the
                                // archive.
                                while (true)
                                {
                                    size = zipStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        fs.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                fs.Close();
                                fs = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string ss = ex.Message;
                        if (fs != null)
                        {
                            fs.Close();
                            fs = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-entry loop, such as failing to open the zip, are rethrown
                // as a plain Exception that keeps only the message.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                if (ent != null)
                {
                    ent = null;
                }

                if (zipStream != null)
                {
                    // Closing the zip stream also closes the FileStream it was built on.
                    zipStream.Close();
                    zipStream = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
        }
        #endregion

        #region 取字符串中指定字节数的子串
        /// <summary>  
        /// 取字符串中指定字节数的子串  
        /// </summary>  
        /// <param name="byteInt">字节数</param>  
        /// <param name="strChar">原始字符</param>  
        /// <returns></returns>  
        public static string GetDecoderStr(int byteInt, string strChar)
        {
            // Text whose byte count is at most byteInt is returned unchanged. A null strChar
            // throws from GetBytes.
            String result = strChar;
            Byte[] strbyte = System.Text.Encoding.Default.GetBytes(strChar);
            int count = strbyte.Length;

            if (count > byteInt)
            {
                Decoder decoder = System.Text.Encoding.Default.GetDecoder();
                // GetMaxCharCount sizes the buffer for the most characters byteInt bytes can
                // decode to, so GetChars cannot overrun it.
                char[] chars = new char[System.Text.Encoding.Default.GetMaxCharCount(byteInt)];
                // With flush set to false, a trailing half of a double-byte character stays in the
                // decoder and is not emitted. With GBK, "中文ab" cut to 3 bytes returns "中", 2 bytes
                // long.
                int charCount = decoder.GetChars(strbyte, 0, byteInt, chars, 0, false);
                result = new string(chars, 0, charCount);
            }
            return result;
        }
        #endregion
    }
}

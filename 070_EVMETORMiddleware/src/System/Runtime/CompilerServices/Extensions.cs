/*
 * Supplies the attribute type that marks extension methods, plus plain data classes made of public
 * properties, and a helper that builds and extracts password-protected zip archives with
 * SharpZipLib. The data classes hold no logic, so whatever fills or reads them decides their
 * meaning. ZipFile stores a single file as one entry. ZipDirectory makes sure the source path ends
 * in a separator, then hands the open output stream to the recursive Zip method, which adds every
 * file under the tree. UnZipFile walks the entries of an archive and writes each file under the
 * target directory, skipping any path that IsInsideDirectory rejects.
 */
using EVMETOR.Win;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declaring this attribute under the framework's own name lets extension methods be written
    /// when the target framework lacks it; being internal keeps it visible only inside this
    /// assembly.
    /// </summary>
    internal class ExtensionAttribute : Attribute
    {

    }
}
namespace WelveRel
{
    public class AutoPosBlacklist
    {
        public string id { get; set; }
        public string username { get; set; }
        public string product { get; set; }
        public string proxy { get; set; }
    }
    public class AutoPosBlacklistRet
    {
        public string Code { get; set; }
        public string Msg { get; set; }
    }
    public class HttpParm
    {
        public string rsa_index { get; set; }
        public string rsa_data { get; set; }
        public string aes_data { get; set; }
    }
    [System.Reflection.Obfuscation]
    public class KVR
    {
        public string k { get; set; }
        public string v { get; set; }
        public string r { get; set; }
    }
    [Serializable]
    public class GetOp
    {
        public string rsa_index { get; set; }
        public string rsa_data { get; set; }
        public string aes_data { get; set; }
        public string timestamp { get; set; }
    }
    public class Pram
    {
        ///消息标识
        public string id { get; set; }
        /// 商户号
        public string merc_id { get; set; }
        /// 金额
        public string sale_amt { get; set; }
        /// 笔数
        public string sale_count { get; set; }
        /// 日期
        public string date { get; set; }
        /// 时间戳
        public string timestamp { get; set; }
        /// 产品
        public string product { get; set; }
    }
    public class RetOp
    {
        ///返回码
        public string return_code { get; set; }
        ///返回信息
        public string return_msg { get; set; }
        ///数据
        public string aes_data { get; set; }
        //签名
        public string sign { get; set; }
    }
    /// <summary>
    /// code is the only int here; the other fields of this class are strings.
    /// </summary>
    public class RetAesData
    {
        /// 消息标识
        public string id { get; set; }
        /// int
        public int code { get; set; }
        /// 日期
        public string date { get; set; }
        /// 时间戳
        public string timestamp { get; set; }
        /// 签名
        public string sign { get; set; }
    }
    /// <summary>
    /// amount is a decimal, while every other field is a string.
    /// </summary>
    public class OtherPayFlow
    {
        //id
        public string id { get;set; }
        //机器号
        public string pos_no { get; set; }
        //用户名
        public string username { get; set; }
        //流水号
        public string flow_no { get; set; }
        //支付方式
        public string pay_way { get; set; }
        //支付方式名称
        public string pay_name { get; set; }
        //支付金额
        public decimal amount { get; set; }
        //产品
        public string product { get; set; }
        //流水类型
        public string flow_type { get; set; }
        //交易耗时
        public string trade_time { get; set; }
    }
}
namespace WelveRel.Models
{
    public class ParmUsersList
    {
        public string no { get; set; }
        public string username { get; set; }
        public string product { get; set; }
        public string posno { get; set; }
    }
}
namespace WelveRel
{
    /// <summary>
    /// Every property is a string, including amounts, flags and timestamps, so callers must parse
    /// them.
    /// </summary>
    [Serializable]
    public class ReturnData
    {
        ///  发送返回的状态码
        public string Code { get; set; }
        /// 发送返回信息
        public string Msg { get; set; }
        /// 处理后的金额
        public string PayAmt { get; set; }
        //显示器
        public string Displayer { get; set; }
        //是否划线
        public string Line { get; set; }
        //划线的间距
        public string LineSpacing { get; set; }
        //划线的角度
        public string LineAngle { get; set; }
        //划线的颜色
        public string LineRGB { get; set; }
        //金额后面跟点
        public string AmtPoint { get; set; }
        //25开头替换数量
        public string Va25 { get; set; }
        //是否有其它支付
        public string OtherPay { get; set; }
        //prs黑名单
        public string Bl { get; set; }
        //prs黑名单推送消息
        public string BlMsg { get; set; }
        //交易对应时间戳
        public string timestamp { get; set; }
        //结束时间戳（本次支付成功对应时间戳）
        public string timestampEnd { get; set; }
        //PRS记录顺序
        public string no { get; set; }
    }
}
namespace EVMETOR.Middleware.Utils
{
    /// <summary>
    /// 压缩文件与文件夹
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="strFile">要打包的文件</param>
        /// <param name="zipFile">打包后的名称</param>
        /// <param name="pwd">密码</param>
        public bool ZipFile(string strFile, string zipFile, string pwd)
        {
            //打包文件添加密码
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFile)))
            {
                // The password is set before any entry is put, so it applies to the entry written
                // below; SetLevel picks compression on the 0 to 9 scale.
                s.Password = pwd;
                s.SetLevel(6);
                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                // FileShare.ReadWrite lets the file be read even while another process still has
                // it open for writing.
                using (FileStream fileStream = new FileStream(strFile, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    StreamReader sr = new StreamReader(fileStream, System.Text.Encoding.Default);
                    // The whole file is read into one buffer, so memory use grows with the file
                    // size.
                    byte[] buffer = new byte[fileStream.Length];
                    sr.BaseStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
                    // Keeps only the text after the last backslash, so C:\logs\a.txt becomes the
                    // entry name a.txt.
                    string entryName = strFile.Substring(strFile.LastIndexOf(@"\") + 1);
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(entryName);
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileStream.Length;
                    fileStream.Close();
                    // The CRC over the full buffer and the size are set on the entry before
                    // PutNextEntry writes its header.
                    crc.Reset();
                    crc.Update(buffer);
                    entry.Crc = crc.Value;
                    s.PutNextEntry(entry);
                    s.Write(buffer, 0, buffer.Length);
                }
                s.Finish();
                s.Close();
            }
            // Always returns true; any failure arrives as an exception instead.
            return true;
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="sourceDir">压缩的目录</param>
        /// <param name="zipFile">打包后的名称</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public bool ZipDirectory(string sourceDir, string zipFile, string pwd)
        {
            // The trailing separator matters to Zip, which cuts entry names at the last backslash
            // of this root path.
            if (sourceDir[sourceDir.Length - 1] != Path.DirectorySeparatorChar) sourceDir += Path.DirectorySeparatorChar;
            //压缩文件为最终的Zip待压缩文件 
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.
                ZipOutputStream(File.Create(zipFile)))
            {
                s.Password = pwd;
                s.SetLevel(6);
                // The same path is passed as the directory to walk and as the fixed root used for
                // relative entry names.
                Zip(sourceDir, s, sourceDir);
                s.Finish();
                s.Close();
            }
            return true;
        }

        /// <summary>
        /// 递归压缩文件
        /// </summary>
        /// <param name="strFile">压缩的目录</param>
        /// <param name="s"></param>
        /// <param name="staticFile"></param>
        void Zip(string strFile, ICSharpCode.SharpZipLib.Zip.ZipOutputStream s, string staticFile)
        {
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar) strFile += Path.DirectorySeparatorChar;
            ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            // Returns both files and subdirectories. Only files become entries, so empty
            // directories leave no trace in the archive.
            string[] filesystem = Directory.GetFileSystemEntries(strFile);
            foreach (string file in filesystem)
            {
                // Recursion reuses the same stream and the same root, so all entries land in one
                // archive with names relative to the top directory.
                if (Directory.Exists(file)) Zip(file, s, staticFile);
                else 
                {
                    using (FileStream fileStream = new FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    {
                        StreamReader sr = new StreamReader(fileStream, System.Text.Encoding.Default);
                        byte[] buffer = new byte[fileStream.Length];
                        sr.BaseStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
                        // With root C:\data\, the last backslash is the trailing one at index 7,
                        // so C:\data\sub\b.txt becomes the entry name sub\b.txt.
                        string tempfile = file.Substring(staticFile.LastIndexOf("\\") + 1);
                        ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(tempfile);                        
                        entry.DateTime = DateTime.Now;
                        entry.Size = fileStream.Length;
                        fileStream.Close();
                        // One Crc32 object is shared by the loop, so it is reset before each file.
                        crc.Reset();
                        crc.Update(buffer);
                        entry.Crc = crc.Value;
                        s.PutNextEntry(entry);

                        s.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }


        /// <summary>
        /// 解压功能
        /// </summary>
        /// <param name="targetFile">待解压的文件</param>
        /// <param name="fileDir">指定解压目标目录</param>
        /// <param name="pwd">密码</param>
        /// <returns>解压结果</returns>
        public bool UnZipFile(string targetFile, string fileDir, string pwd = "")
        {
            string attachDir = fileDir;//同名目录问题
            //指定解压要压缩文件. 
            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(targetFile.Trim()));
            // The finally block closes the archive stream even if reading an entry or writing a
            // file throws.
            try
            {
            if (!string.IsNullOrEmpty(pwd))
            {
                //压缩设置密码
                s.Password = pwd;
            }
            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
            string path = attachDir;
            string directoryName = " ";
            while ((theEntry = s.GetNextEntry()) != null)
            {
                // Entries whose names resolve outside fileDir, such as ..\x.txt, are skipped
                // before any directory is made for them.
                if (!IsInsideDirectory(fileDir, fileDir + "\\" + theEntry.Name))
                    continue;
                directoryName = Path.GetDirectoryName(theEntry.Name);
                if (directoryName.IndexOf(@"\") >= 0)
                    directoryName = directoryName.Substring(0, directoryName.IndexOf(@"\") + 1);
                string Dir1 = Path.GetDirectoryName(theEntry.Name);  //目录
                string pathToZip1 = Path.GetFileName(theEntry.Name);  //文件名
                if (Dir1 != " ") //指定文件夹
                {
                    path = fileDir + "\\" + Dir1;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                else if (Dir1 == " " && pathToZip1 != "") //根目录下的文件
                {
                    path = fileDir;
                }
                else if (Dir1 != " " && pathToZip1 != "" && Dir1.IndexOf(@"\") > 0) //根目录下带目录的文件
                {
                    path = fileDir + "\\" + Dir1;
                }

                // The two only match when the entry sits exactly one folder deep, such as a\f.txt,
                // where both are a; for a\b\f.txt the names differ and path stays fileDir\a\b.
                if (Dir1 == directoryName)
                {
                    path = fileDir + "\\" + directoryName;
                }
                //解压文件到指定的目录
                if (pathToZip1 != string.Empty && IsInsideDirectory(fileDir, path + "\\" + pathToZip1))
                {
                    FileStream streamWriter = File.Create(path + "\\" + pathToZip1);
                    try
                    {
                    // Read returns the decompressed bytes of the current entry only and returns 0
                    // at its end, which ends the loop.
                    int size = 2048;
                    byte[] data = new byte[2048];
                    while (true)
                    {
                        size = s.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    }
                    finally
                    {
                        // Closing in finally releases the output file even when reading fails, for
                        // example on a wrong password.
                        streamWriter.Close();
                    }
                }
            }
            }
            finally
            {
                s.Close();
            }
            // Like the zip methods, this returns true whenever no exception was thrown.
            return true;
        }

        private static bool IsInsideDirectory(string baseDir, string target)
        {
            // The appended separator stops a sibling such as C:\out2 from matching the root
            // C:\out.
            string root = Path.GetFullPath(baseDir + "\\");
            // GetFullPath resolves .. segments first, so C:\out\..\x.txt becomes C:\x.txt and
            // fails the prefix test.
            string full = Path.GetFullPath(target);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}

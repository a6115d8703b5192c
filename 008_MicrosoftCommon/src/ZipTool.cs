/*
 * Wraps SharpZipLib to pack a single file or a byte array into a one-entry archive, to unpack
 * archives given as a file or as bytes, and to zip or unzip whole directories. Single-file
 * compression reads the source in caller-sized chunks into a ZipOutputStream, and extraction
 * copies each file entry out of a ZipInputStream in 2048-byte blocks. When no target path is
 * given, each entry name is checked by GetEntryPath and written relative to the current directory.
 * SaveObjectZip and ReadObjectZip pair Serial's byte serialization with the byte-level zip
 * helpers.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Tools;
using System.IO;

namespace Microsoft.Common
{
    /// <summary>
    /// 文件压缩/解压缩辅助类
    /// </summary>
    public class ZipTool
    {
        /// <summary>
        /// 压缩单个文件
        /// </summary>
        /// <param name="_sourceFileName">被压缩的文件名完整路径</param>
        /// <param name="_zipFileName">压缩后的文件名完整路径</param>
        /// <param name="_targetFileName">压缩后的文件名</param> 
        /// <param name="_writeSize">每次读取长度</param>
        /// <returns>返回压缩后的文件名完整路径</returns>
        public static string GetZipFile(string _sourceFileName, string _zipFileName, string _targetFileName, int _writeSize)
        {          
            GC.Collect();
            //被压缩的文件
            FileStream _sourceFS = new FileStream(_sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            FileStream _zipFS = null;
            try
            {
                //清除当前相同的压缩文件名
                if (File.Exists(_zipFileName))
                    File.Delete(_zipFileName);          
                //压缩后的文件
                _zipFS = new FileStream(_zipFileName, FileMode.Append);

                //压缩处理类
                ZipOutputStream _zipOS = new ZipOutputStream(_zipFS);
                //ZipEntry
                ZipEntry _zipEntry = new ZipEntry(_targetFileName);
                _zipOS.PutNextEntry(_zipEntry);
                //缓存器
                int _localbufferSize = 0;
                // _writeSize sets both the buffer size and the size of each read. It must not be
                // negative, and zero leaves the entry empty.
                byte[] _localbuffer = new byte[_writeSize];
                int i_index = 0;
                while ((_localbufferSize = _sourceFS.Read(_localbuffer, 0, _writeSize)) > 0)
                {
                    i_index += _localbufferSize;
                    _zipOS.Write(_localbuffer, 0, _localbufferSize);
                }
                // Closing the ZipOutputStream writes the end of the archive. The file streams are
                // closed here and again in finally, and the second Close does nothing.
                _zipOS.Close();
                _sourceFS.Close();
                _zipFS.Close();
                return _zipFileName;           
            }
            finally
            {
                _sourceFS.Close();
                if (_zipFS != null)
                    _zipFS.Close();
            }
        }

        /// <summary>
        /// 压缩文件通过字节的形式返回
        /// </summary>
        /// <param name="_sourceFileName">被压缩的文件名完整路径</param>
        /// <param name="_zipFileName">压缩后的文件名完整路径</param>
        /// <param name="_targetFileName">压缩后的文件名</param>
        /// <param name="_writeSize">每次读取长度</param>
        /// <returns>返回字节</returns>
        public static byte[] GetZipFileBytes(string _sourceFileName, string _zipFileName, string _targetFileName, int _writeSize)
        {
            // The archive is written to _zipFileName first and stays on disk; its bytes are then
            // read back with one Read of the whole length.
            GetZipFile(_sourceFileName, _zipFileName, _targetFileName, _writeSize);

            //压缩后的文件
            FileStream _zipFS = new FileStream(_zipFileName, FileMode.Open, FileAccess.Read);
            byte[] bs = new byte[_zipFS.Length];
            _zipFS.Read(bs, 0, bs.Length);
            _zipFS.Close();
            return bs;
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="_zipFileName">压缩后的文件所在地址完整路径</param>
        public static void GetUnFile(string _zipFileName)
        {
            // A null target extracts each entry under its own name, relative to the current
            // directory.
            GetUnFile(_zipFileName, null);
        }

        /// <summary>
        /// 解压缩文件(一般解压缩后就一个指定文件)
        /// </summary>
        /// <param name="_zipFileName">压缩后的文件所在位置完整路径</param>
        /// <param name="_targetFileName">解压缩后的文件完整目标路径</param>
        public static void GetUnFile(string _zipFileName, string _targetFileName)
        {
            //ZipInputStream
            ZipInputStream _decodeIndex = new ZipInputStream(File.OpenRead(_zipFileName));
            try
            {
                //ZipEntry
                ZipEntry _theEntry;
                while ((_theEntry = _decodeIndex.GetNextEntry()) != null)
                {
                    // Entries with no file part in their name, such as directory entries ending in
                    // a separator, are skipped.
                    if (Path.GetFileName(_theEntry.Name) != string.Empty)
                    {
                        //为空则解压缩到文件同级目录
                        string _entryTargetFileName = _targetFileName;
                        // With a target path, every file entry is written to that same path and
                        // File.Create truncates it each time, so only the last file entry remains.
                        // Without one, the entry's path is checked by GetEntryPath and its
                        // directories are created first.
                        if (_entryTargetFileName == null)
                        {
                            _entryTargetFileName = GetEntryPath(_theEntry.Name);
                            Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName));
                        }
                        //创建文件
                        FileStream _writerFile = File.Create(_entryTargetFileName);
                        try
                        {
                            //缓存器
                            int size = 2048;
                            byte[] data = new byte[2048];
                            //循环文件解压写入
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry, which ends the
                                // copy for that entry.
                                size = _decodeIndex.Read(data, 0, data.Length);
                                if (size > 0)
                                    _writerFile.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                        finally
                        {
                            _writerFile.Close();
                        }
                    }
                }
            }
            finally
            {
                _decodeIndex.Close();
            }
        }

        /// <summary>
        /// 通过字节解压缩文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件后的字节</param>
        public static void GetUnFile(byte[] _zipFileBytes)
        {
            GetUnFile(_zipFileBytes, null);
        }

        /// <summary>
        /// 通过字节解压缩文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件后的字节</param>
        /// <param name="_targetFileName">解压缩后的文件完整目标路径</param>
        public static void GetUnFile(byte[] _zipFileBytes, string _targetFileName)
        {
            // Runs the same extraction loop as the file overload, but reads the archive from
            // memory.
            ZipInputStream _decodeIndex = new ZipInputStream(new MemoryStream(_zipFileBytes));
            try
            {
                ZipEntry _theEntry;
                while ((_theEntry = _decodeIndex.GetNextEntry()) != null)
                {
                    if (Path.GetFileName(_theEntry.Name) != string.Empty)
                    {
                        //为空则解压缩到文件同级目录
                        string _entryTargetFileName = _targetFileName;
                        if (_entryTargetFileName == null)
                        {
                            _entryTargetFileName = GetEntryPath(_theEntry.Name);
                            Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName));
                        }
                        //创建文件
                        FileStream _writerFile = File.Create(_entryTargetFileName);
                        try
                        {
                            //缓存器
                            int size = 2048;
                            byte[] data = new byte[2048];
                            //循环文件解压写入
                            while (true)
                            {
                                size = _decodeIndex.Read(data, 0, data.Length);
                                if (size > 0)
                                    _writerFile.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                        finally
                        {
                            _writerFile.Close();
                        }
                    }
                }
            }
            finally
            {
                _decodeIndex.Close();
            }
        }

        /// <summary>
        /// 取得压缩数据流
        /// </summary>
        /// <param name="_unZipBytes"></param>
        /// <returns></returns>
        public static byte[] GetZipBytes(byte[] _unZipBytes)
        {
            //MemoryStream
            MemoryStream _ms = new MemoryStream();

            ZipOutputStream _zout = new ZipOutputStream(_ms);
            // The archive always has a single entry with the fixed name dummyfile.tmp, and
            // GetUnZipBytes reads the first entry whatever its name.
            ZipEntry _entry = new ZipEntry("dummyfile.tmp");

            _zout.PutNextEntry(_entry);

            _zout.Write(_unZipBytes, 0, _unZipBytes.Length);
            // MemoryStream.ToArray works even on a closed stream, so reading the bytes after this
            // Close works either way.
            _zout.Close();

            // ToArray returns only the bytes written, without unused buffer space after the zip
            // data.
            byte[] zipdata = _ms.ToArray();
            _ms.Close();
            return zipdata;
        }

        /// <summary>
        /// 取得解压缩数据流
        /// </summary>
        /// <param name="_zipBytes"></param>
        /// <returns></returns>
        public static byte[] GetUnZipBytes(byte[] _zipBytes)
        {
            MemoryStream _ms = new MemoryStream(_zipBytes);
            ZipInputStream _zin = new ZipInputStream(_ms);

            //ZipEntry
            ZipEntry _theEntry = _zin.GetNextEntry();
            // An archive with no entries gives null rather than an empty array.
            if (_theEntry == null)
                return null;
            // A negative Size means the entry header does not give the length, so the data is read
            // in blocks until the entry ends.
            if (_theEntry.Size < 0)
            {
                MemoryStream _outStream = new MemoryStream();
                byte[] _buffer = new byte[2048];
                int _size;
                while ((_size = _zin.Read(_buffer, 0, _buffer.Length)) > 0)
                    _outStream.Write(_buffer, 0, _size);
                _zin.Close();
                _ms.Close();
                return _outStream.ToArray();
            }

            //Memory
            byte[] ziparr = new byte[_theEntry.Size];
            // With a known size, exactly Size bytes are read one at a time; only the first entry
            // is ever read.
            for (int i = 0; i < ziparr.Length; i++)
                ziparr[i] = (byte)_zin.ReadByte();
            _zin.Close();
            _ms.Close();

            return ziparr;
        }

        /// <summary>
        /// 序列化对象后进行压缩返回字节
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        public static byte[] SaveObjectZip(object _object)
        {
            // The bytes from Serial.SaveObjectBytes become the archive's single entry.
            return GetZipBytes(Serial.SaveObjectBytes(_object));
        }

        /// <summary>
        /// 反序列化对象后进行解压缩返回字节
        /// </summary>
        /// <param name="_zipBytes">压缩文件后的字节</param>
        /// <returns></returns>
        public static object ReadObjectZip(byte[] _zipBytes)
        {
            // The first entry is unzipped and handed to Serial.ReadObject; an archive with no
            // entries passes null to it.
            return Serial.ReadObject(GetUnZipBytes(_zipBytes));
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="_srcPath">源文件目录</param>
        /// <param name="_zipFileName">压缩后的文件名</param>
        public static void GetZipDir(string _srcPath, string _zipFileName)
        {
            ICSharpCode.SharpZipLib.Tools.ZipClass zipClass = new ICSharpCode.SharpZipLib.Tools.ZipClass();
            zipClass.ZipDir(_srcPath, _zipFileName, 1);

        }

        /// <summary>
        ///解压缩文件夹
        /// </summary>
        /// <param name="_zipFileName">zip文件名</param>
        /// <param name="_targetPath">压缩后的文件名</param>
        public static void GetUnZipDir(string _zipFileName, string _targetPath)
        {
            UnZipClass unZip = new UnZipClass();
            unZip.UnZip(_zipFileName, _targetPath);
        }

        /// <summary>
        /// 确认压缩条目路径位于当前目录之内
        /// </summary>
        /// <param name="_entryName">压缩条目名</param>
        /// <returns>压缩条目名</returns>
        private static string GetEntryPath(string _entryName)
        {
            // The entry name is resolved against the current directory, and a separator is added
            // to the base so that a sibling such as C:\appdata does not count as inside C:\app.
            // For example, with base C:\app, "sub\a.txt" resolves to C:\app\sub\a.txt and passes,
            // while "..\a.txt" resolves to C:\a.txt and throws InvalidDataException.
            string _basePath = Path.GetFullPath(Directory.GetCurrentDirectory());
            string _fullPath = Path.GetFullPath(Path.Combine(_basePath, _entryName));
            if (!_basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _basePath += Path.DirectorySeparatorChar;
            if (!_fullPath.StartsWith(_basePath, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("压缩文件条目路径无效:" + _entryName);
            // The original relative name is returned, so the caller's File.Create resolves it
            // against the same current directory.
            return _entryName;
        }
    }
}

/*
 * Static zip helpers that raise no progress events, plus two small enums. GetZipFile writes one
 * file into a new zip under an entry name the caller chooses. GetUnFile writes each file entry
 * either to a given path or to its own path under the current directory, after GetEntryPath checks
 * it. The byte routines build or read a single-entry zip in memory. The object routines serialize
 * with Serial before zipping and deserialize with SerialXml and a caller-given Type after
 * unzipping; directory work is handed to SharpZipLib's Tools classes.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Microsoft.Common
{
    /// <summary>
    /// 状态类
    /// </summary>
    public enum CustomRowStatus
    {
        /// <summary>
        /// The explicit values fix each member's number, so reordering the members does not change
        /// stored values.
        /// </summary>
        Insert = 0,
        Update = 1,
        Delete = 2
    }

    public enum RequestParameterMode
    {
        /// <summary>
        /// Members are numbered explicitly, so their stored values do not depend on declaration
        /// order.
        /// </summary>
        Url=0,Post=1,Json=2,Body=3
    }

    public class ZipXml
    {
         #region 压缩

        /// <summary>
        /// 压缩一个文件
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>
        /// <param name="_zipFileName">压缩文件存储路径</param>
        /// <param name="_targetFileName">压缩后的文件名</param>
        public static string GetZipFile(string _sourceFileName, string _zipFileName, string _targetFileName, int _writeSize)
        {

            GC.Collect();
            // The source is opened first, so a missing source throws before any existing zip is
            // deleted.
            using (FileStream _sourceStream = new FileStream(_sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {

            // Deleting first makes the Append mode below start an empty file.
            if (File.Exists(_zipFileName)) File.Delete(_zipFileName);
            using (FileStream _writeStream = new FileStream(_zipFileName, FileMode.Append))
            {
            ZipOutputStream _zipStream = new ZipOutputStream(_writeStream);

            // _targetFileName becomes the entry name stored inside the archive and may differ from
            // the source's name.
            ZipEntry _zipEntry = new ZipEntry(_targetFileName);
            _zipStream.PutNextEntry(_zipEntry);

            int _size = 0;
            // _writeSize is the read block size; 0 makes Read return 0 at once, which gives an
            // empty entry.
            byte[] _dataArr = new byte[_writeSize];
            int _processedInSize = 0;

            while ((_size = _sourceStream.Read(_dataArr, 0, _writeSize)) > 0)
            {
                _processedInSize += _size;

                _zipStream.Write(_dataArr, 0, _size);
            }
            // Closing the zip stream writes the archive's closing records; this has to happen
            // before the file stream closes.
            _zipStream.Close();
            _sourceStream.Close();
            _writeStream.Close();
            }
            }

            return _zipFileName;
        }

        /// <summary>
        /// 压缩一个文件并返回内容
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>
        /// <param name="_zipFileName">压缩文件存储路径</param>
        /// <param name="_targetFileName">压缩后的文件名</param>
        public static byte[] GetZipFileBytes(string _sourceFileName, string _zipFileName, string _targetFileName, int _writeSize)
        {
            // The zip is written to _zipFileName, left on disk, and then read back whole into
            // memory.
            ZipXml.GetZipFile(_sourceFileName, _zipFileName, _targetFileName, _writeSize);
            FileStream _fileStream = new FileStream(_zipFileName, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[_fileStream.Length];
            _fileStream.Read(buffer, 0, buffer.Length);
            _fileStream.Close();

            return buffer;
        }
        #endregion

        #region 解压

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileName">压缩文件名</param>
        public static void GetUnFile(string _zipFileName)
        {
            GetUnFile(_zipFileName, null);
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileName">压缩文件名</param>
        /// <param name="_targetFileName">解压后存储的文件名，默认使用压缩文件名</param>
        public static void GetUnFile(string _zipFileName, string _targetFileName)
        {
            using (ZipInputStream _zipStream = new ZipInputStream(File.OpenRead(_zipFileName)))
            {
            ZipEntry _currEntry = null;
            while ((_currEntry = _zipStream.GetNextEntry()) != null)
            {
                // Folder entries have an empty file name and are skipped.
                if (Path.GetFileName(_currEntry.Name) != string.Empty)
                {
                    // Without a target, each file entry is written to its own path.
                    string _entryTargetFileName = _targetFileName;
                    // With a target name, every file entry goes to that same path and each
                    // File.Create truncates it, so only the last file entry remains.
                    if (_entryTargetFileName == null) { _entryTargetFileName = GetEntryPath(_currEntry.Name); Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName)); }

                    using (FileStream _streamWriter = File.Create(_entryTargetFileName))
                    {
                    int _size = 2048;
                    byte[] _data = new byte[2048];
                    while (true)
                    {
                        // Copies in 2048-byte blocks until Read returns 0 at the entry's end.
                        _size = _zipStream.Read(_data, 0, _data.Length);
                        if (_size > 0)
                            _streamWriter.Write(_data, 0, _size);
                        else
                            break;
                    }
                    _streamWriter.Close();
                    }
                }
            }
            _zipStream.Close();
            }
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件内容</param>
        public static void GetUnFile(byte[] _zipFileBytes)
        {
            GetUnFile(_zipFileBytes, null);
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件内容</param>
        /// <param name="_targetFileName">解压后存储的文件名，默认使用压缩文件名</param>
        public static void GetUnFile(byte[] _zipFileBytes, string _targetFileName)
        {
            using (ZipInputStream _zipStream = new ZipInputStream(new MemoryStream(_zipFileBytes)))
            {
            ZipEntry _currEntry = null;
            while ((_currEntry = _zipStream.GetNextEntry()) != null)
            {
                if (Path.GetFileName(_currEntry.Name) != string.Empty)
                {
                    string _entryTargetFileName = _targetFileName;
                    if (_entryTargetFileName == null) { _entryTargetFileName = GetEntryPath(_currEntry.Name); Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName)); }

                    // File.Create overwrites any file already at the resolved path.
                    using (FileStream _streamWriter = File.Create(_entryTargetFileName))
                    {
                    int _size = 2048;
                    byte[] _data = new byte[2048];
                    while (true)
                    {
                        _size = _zipStream.Read(_data, 0, _data.Length);
                        if (_size > 0)
                            _streamWriter.Write(_data, 0, _size);
                        else
                            break;
                    }
                    _streamWriter.Close();
                    }
                }
            }
            _zipStream.Close();
            }
        }

        private static string GetEntryPath(string _entryName)
        {
            // The base is always the current directory, made absolute and given a trailing
            // separator so that C:\out2 cannot pass as being inside C:\out.
            string _baseFull = Path.GetFullPath(".");
            if (!_baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _baseFull += Path.DirectorySeparatorChar;
            // With base C:\out\, the entry ..\a.txt normalizes to C:\a.txt and is rejected; a
            // rooted entry name replaces the base in Combine and is rejected unless it lies inside
            // the base.
            string _fullPath = Path.GetFullPath(Path.Combine(_baseFull, _entryName));
            if (!_fullPath.StartsWith(_baseFull, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Zip entry is outside the target directory: " + _entryName);
            return _fullPath;
        }

        #endregion

        #region 对象、字节处理

        /// <summary>
        /// 字节压缩
        /// </summary>
        /// <param name="_unZipBytes">未压缩前的字节数组</param>
        public static byte[] GetZipBytes(Byte[] _unZipBytes)
        {
            MemoryStream _memoFile = new MemoryStream();
            ZipOutputStream _zipStream = new ZipOutputStream(_memoFile);
            // The fixed name only labels the single entry; GetUnZipBytes reads the first entry
            // whatever it is called.
            ZipEntry entry = new ZipEntry("dummyfile.tmp");
            _zipStream.PutNextEntry(entry);
            _zipStream.Write(_unZipBytes, 0, _unZipBytes.Length);
            _zipStream.Close();
            // ToArray returns only the written length, without trailing unused buffer bytes.
            Byte[] _zipBytes = _memoFile.ToArray();
            _memoFile.Close();

            return _zipBytes;
        }

        /// <summary>
        /// 字节解压
        /// </summary>
        /// <param name="_zipBytes">压缩后的字节数组</param>
        public static byte[] GetUnZipBytes(byte[] _zipBytes)
        {
            MemoryStream _memoFile = new MemoryStream(_zipBytes);
            ZipInputStream _zipStream = new ZipInputStream(_memoFile);
            // Only the first entry is read; an archive with no entry yields null.
            ZipEntry _currEntry = _zipStream.GetNextEntry();
            if (_currEntry == null)
            {
                return null;
            }
            // A Size below 0 means the length was not recorded, so the data is read in 2048-byte
            // blocks until Read returns 0; otherwise an exact-size array is filled byte by byte.
            if (_currEntry.Size < 0)
            {
                MemoryStream _outStream = new MemoryStream();
                byte[] _buffer = new byte[2048];
                int _size;
                while ((_size = _zipStream.Read(_buffer, 0, _buffer.Length)) > 0)
                    _outStream.Write(_buffer, 0, _size);
                _zipStream.Close();
                _memoFile.Close();
                return _outStream.ToArray();
            }
            Byte[] _byteArr = new byte[_currEntry.Size];
            
            for (int i = 0; i < _byteArr.Length; i++)
                _byteArr[i] = (byte)_zipStream.ReadByte();

            _zipStream.Close();
            _memoFile.Close();

            return _byteArr;
        }

        /// <summary>
        /// 将一个对象的字节数组，再次压缩为字节数组
        /// </summary>
        public static byte[] SaveObjectZip(Object _object)
        {
            // Serializes with Serial.SaveObjectBytes and then zips those bytes as one entry.
            return ZipXml.GetZipBytes(Serial.SaveObjectBytes(_object));
        }

        /// <summary>
        /// 将压缩字节解压成对象字节数组，再转换成对象
        /// </summary>
        public static Object ReadObjectZip(byte[] _zipBytes, Type _type)
        {
            // An archive with no entries passes null bytes to SerialXml.ReadObject.
            byte[] _objBuffer = ZipXml.GetUnZipBytes(_zipBytes);
            return SerialXml.ReadObject(_objBuffer, _type);
        }
        #endregion
 
        #region 压缩目录

        /// <summary>
        /// 压缩目录
        /// </summary>
        public static void GetZipDir(string _srcPath, string _zipFileName)
        {
            ICSharpCode.SharpZipLib.Tools.ZipClass _zipClass = new ICSharpCode.SharpZipLib.Tools.ZipClass();
            // The third argument is passed through unchanged, and no progress is reported.
            _zipClass.ZipDir(_srcPath, _zipFileName, 1);
        }
        #endregion
 
        #region 解压目录

        /// <summary>
        /// 解压目录
        /// </summary>
        public static void GetUnZipDir(string _zipFileName, string _targetPath)
        {
            ICSharpCode.SharpZipLib.Tools.UnZipClass _zipClass= new ICSharpCode.SharpZipLib.Tools.UnZipClass();
            _zipClass.UnZip(_zipFileName, _targetPath);
        }
        #endregion
         
    }
}

/*
 * Compresses and extracts zip data through SharpZipLib: one file into a zip, a zip into files or a
 * directory, byte arrays to and from single-entry zips, and objects through Serial plus those byte
 * routines. GetZipFile, GetUnZipFile with a file name and GetUnZipDir reset m_startTime,
 * m_lastSeconds and m_fileSize, and then raise BeginProcess. They stream each entry through the
 * private ZipEntry or UnZipEntry, which raise throttled Processing events from that shared state,
 * and they raise EndProcess when they succeed. Because this state lives on the instance, two
 * operations running at once on one ZipClass would mix their progress numbers. When no target is
 * given, extraction resolves entry names through GetEntryPath, which rejects paths outside the
 * base directory.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Microsoft.Common
{
    public class ZipClass
    {
        /// <summary>
        /// Set at the start of each tracked operation; Processing and EndProcess measure elapsed
        /// whole seconds from it.
        /// </summary>
        private DateTime m_startTime;
        /// <summary>
        /// The byte length of the source file when compressing, or of the zip when extracting;
        /// Processing reports progress against it. It is updated only when that file exists.
        /// </summary>
        private long m_fileSize;
        /// <summary>
        /// The second at which Processing last fired. It is reset at the start of each operation.
        /// </summary>
        private int m_lastSeconds;

        /// <summary>
        /// Public delegate fields that are checked for null before each use, so any of them may be
        /// left unset; they run on the calling thread, in the middle of the operation.
        /// </summary>
        public ZipHandler BeginProcess;
        public ZipHandler Processing;
        public ZipHandler EndProcess;

        #region 压缩

        /// <summary>
        /// 压缩一个文件
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>
        /// <param name="_zipFileName">压缩文件存储路径</param>
        /// <param name="_writeSize">每次写入的尺寸</param>
        public string GetZipFile(string _sourceFileName, string _zipFileName, int _writeSize)
        {
            // Resetting the timer and the last-fire second here makes Processing timing start
            // fresh for this call.
            m_startTime = DateTime.Now;
            m_lastSeconds = 0;
            if (File.Exists(_sourceFileName))
            {
                FileInfo _file = new FileInfo(_sourceFileName);
                m_fileSize = _file.Length;
            }

            if (BeginProcess != null)
            {
                ZipArgs e = new ZipArgs();
                e.Size = m_fileSize;
                BeginProcess(this, e);
            }

            GC.Collect();
            // The existing zip is deleted first, so the Append mode below starts an empty file
            // instead of adding to old bytes.
            if (File.Exists(_zipFileName))
                File.Delete(_zipFileName);

            FileStream _writeStream = new FileStream(_zipFileName, FileMode.Append);
            try
            {
                ZipOutputStream _zipStream = new ZipOutputStream(_writeStream);
                // Writes a single entry named by the source's file name alone, so folder parts of
                // the path are not kept in the archive.
                ZipEntry(_zipStream, _sourceFileName, _writeSize, "file");
                // Closing the zip stream writes the archive's closing records; the finally then
                // closes the file stream, also when writing throws.
                _zipStream.Close();
            }
            finally
            {
                _writeStream.Close();
            }

            if (EndProcess != null)
            {
                // Elapsed time is truncated to whole seconds, and ProcessedInSize is set to the
                // full size because all input has been read.
                int _seconds=(int)(DateTime.Now - m_startTime).TotalSeconds;
                ZipArgs e = new ZipArgs();
                e.Size = m_fileSize;
                e.ProcessedInSize = m_fileSize;
                e.Seconds = _seconds;
                e.WaitSeconds = 0;
                EndProcess(this, e);
            }

            return _zipFileName;
        }

        /// <summary>
        /// 压缩一个文件并返回内容
        /// </summary>
        /// <param name="_sourceFileName">源文件</param>
        /// <param name="_writeSize">每次写入的尺寸</param>
        public byte[] GetZipFileBytes(string _sourceFileName, int _writeSize)
        {
            // The zip is written next to the source as the source name plus ".zip", replacing any
            // file of that name, and it stays on disk after its bytes are read.
            string _zipFileName = _sourceFileName + ".zip";
            this.GetZipFile(_sourceFileName, _zipFileName, _writeSize);
            FileStream _fileStream = new FileStream(_zipFileName, FileMode.Open, FileAccess.Read);
            // The buffer is sized to the whole zip file, so the full archive is held in memory.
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
        public void GetUnZipFile(string _zipFileName)
        {
            // A null target means each file entry is written under the current directory by its
            // own name.
            GetUnZipFile(_zipFileName, null);
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileName">压缩文件名</param>
        /// <param name="_targetFileName">解压后存储的文件名，默认使用压缩文件名</param>
        public void GetUnZipFile(string _zipFileName, string _targetFileName)
        {
            m_startTime = DateTime.Now;
            m_lastSeconds = 0;

            if (File.Exists(_zipFileName))
            {
                System.IO.FileInfo _file = new System.IO.FileInfo(_zipFileName);
                m_fileSize = _file.Length;
            }

            if (BeginProcess != null)
            {
                ZipArgs e = new ZipArgs();
                e.Size = m_fileSize;
                BeginProcess(this, e);
            }

            ZipInputStream _zipStream = new ZipInputStream(File.OpenRead(_zipFileName));

            try
            {
                ZipEntry _currEntry = null;
                while ((_currEntry = _zipStream.GetNextEntry()) != null)
                {
                    // Entries whose names end in a folder separator have an empty file name; they
                    // are skipped, and folders are created only as file entries need them.
                    if (System.IO.Path.GetFileName(_currEntry.Name) != string.Empty)
                    {
                        // Without a target, each file entry is written to its own path.
                        string _entryTargetFileName = _targetFileName;
                        // With a target name, every file entry is written to that same path and
                        // File.Create truncates it each time, so an archive of three files leaves
                        // only the last one.
                        if (_entryTargetFileName == null) { _entryTargetFileName = GetEntryPath(null, _currEntry.Name); Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName)); }
                        UnZipEntry(_zipStream, _currEntry, _entryTargetFileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The input stream closes even on failure, but EndProcess is then not raised.
                _zipStream.Close();
            }

            if (EndProcess != null)
            {
                int _seconds=(int)(DateTime.Now - m_startTime).TotalSeconds;
                ZipArgs e = new ZipArgs();
                e.Size = m_fileSize;
                e.ProcessedInSize = m_fileSize;
                e.Seconds = _seconds;
                e.WaitSeconds = 0;
                EndProcess(this, e);
            }
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件内容</param>
        public void GetUnZipFile(byte[] _zipFileBytes)
        {
            GetUnZipFile(_zipFileBytes, null);
        }

        /// <summary>
        /// 解压一个文件
        /// </summary>
        /// <param name="_zipFileBytes">压缩文件内容</param>
        /// <param name="_targetFileName">解压后存储的文件名，默认使用压缩文件名</param>
        public void GetUnZipFile(byte[] _zipFileBytes, string _targetFileName)
        {
            // Works like the file overload but raises no progress events.
            ZipInputStream _zipStream = new ZipInputStream(new MemoryStream(_zipFileBytes));
            try
            {
            ZipEntry _currEntry = null;
            while ((_currEntry = _zipStream.GetNextEntry()) != null)
            {
                if (Path.GetFileName(_currEntry.Name) != string.Empty)
                {
                    string _entryTargetFileName = _targetFileName;
                    // GetEntryPath uses the current directory as the base here, as the file
                    // overload does.
                    if (_entryTargetFileName == null) { _entryTargetFileName = GetEntryPath(null, _currEntry.Name); Directory.CreateDirectory(Path.GetDirectoryName(_entryTargetFileName)); }

                    FileStream _streamWriter = File.Create(_entryTargetFileName);
                    try
                    {
                    int _size = 2048;
                    byte[] _data = new byte[2048];
                    // Copies the entry in 2048-byte blocks until Read returns 0 at the entry's
                    // end.
                    while (true)
                    {
                        _size = _zipStream.Read(_data, 0, _data.Length);
                        if (_size > 0)
                            _streamWriter.Write(_data, 0, _size);
                        else
                            break;
                    }
                    }
                    finally
                    {
                        _streamWriter.Close();
                    }
                }
            }
            }
            finally
            {
                _zipStream.Close();
            }
        }

        #endregion

        #region 对象、字节处理

        /// <summary>
        /// 字节压缩
        /// </summary>
        /// <param name="_unZipBytes">未压缩前的字节数组</param>
        public byte[] GetZipBytes(Byte[] _unZipBytes)
        {
            MemoryStream _memoFile = new MemoryStream();
            ZipOutputStream _zipStream = new ZipOutputStream(_memoFile);
            // The fixed name only labels the single entry; GetUnZipBytes reads the first entry
            // whatever it is called.
            ZipEntry entry = new ZipEntry("dummyfile.tmp");
            _zipStream.PutNextEntry(entry);
            // The whole input is written in one call; a null array throws at Length before
            // anything is written.
            _zipStream.Write(_unZipBytes, 0, _unZipBytes.Length);
            _zipStream.Close();
            // ToArray returns only the written data and works after the stream is closed.
            Byte[] _zipBytes = _memoFile.ToArray();
            _memoFile.Close();

            return _zipBytes;
        }

        /// <summary>
        /// 字节解压
        /// </summary>
        /// <param name="_zipBytes">压缩后的字节数组</param>
        public byte[] GetUnZipBytes(byte[] _zipBytes)
        {
            MemoryStream _memoFile = new MemoryStream(_zipBytes);
            ZipInputStream _zipStream = new ZipInputStream(_memoFile);
            // Only the first entry is read and any further entries are ignored; an archive with no
            // entries yields null.
            ZipEntry _currEntry = _zipStream.GetNextEntry();
            if (_currEntry == null)
            {
                return null;
            }
            // A negative Size means the header did not record the length, so the data is read in
            // 2048-byte blocks into a growing MemoryStream until Read returns 0.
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
            // With a known Size, the array is allocated to exactly that length and filled one byte
            // at a time.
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
        public byte[] SaveObjectZip(Object _object)
        {
            // The object is serialized by Serial first, and those bytes become the single zip
            // entry; ReadObjectZip reverses the two steps.
            byte[] _zipBytes = Serial.SaveObjectBytes(_object);
            return this.GetZipBytes(_zipBytes);
        }

        /// <summary>
        /// 将压缩字节解压成对象字节数组，再转换成对象
        /// </summary>
        public Object ReadObjectZip(byte[] _zipBytes)
        {
            // An archive without entries makes GetUnZipBytes return null, and that null is passed
            // on to Serial.ReadObject.
            byte[] _unZipBytes = this.GetUnZipBytes(_zipBytes);
            return Serial.ReadObject(_unZipBytes);
        }
        #endregion

        #region 压缩目录

        /// <summary>
        /// 压缩目录
        /// </summary>
        public void GetZipDir(string _srcPath, string _zipFileName,int _writeSize)
        {
            // The whole job goes to the SharpZipLib Tools ZipClass.ZipDir, so none of the progress
            // delegates are raised.
            ICSharpCode.SharpZipLib.Tools.ZipClass _zipClass = new ICSharpCode.SharpZipLib.Tools.ZipClass();
            _zipClass.ZipDir(_srcPath, _zipFileName, 1);
        }
        #endregion

        #region 解压目录

        /// <summary>
        /// 解压目录
        /// </summary>
        public void GetUnZipDir(string _zipFileName, string _targetPath)
        {
            // The zip is opened before the try, so a missing file throws from here without the
            // message rewrap below.
            ZipInputStream _zipInputStream = new ZipInputStream(File.OpenRead(_zipFileName));
            try
            {
                m_startTime = DateTime.Now;
                m_lastSeconds = 0;
                if (File.Exists(_zipFileName))
                {
                    FileInfo _file = new FileInfo(_zipFileName);
                    m_fileSize = _file.Length;
                }

                ZipEntry _zipEntry;

                if (BeginProcess != null)
                {
                    ZipArgs e = new ZipArgs();
                    e.Size = m_fileSize;
                    BeginProcess(this, e);
                }

                // The target directory is created even when the archive holds no file entries.
                if (Directory.Exists(_targetPath) == false)
                    Directory.CreateDirectory(_targetPath);

                while ((_zipEntry = _zipInputStream.GetNextEntry()) != null)
                {
                    if (System.IO.Path.GetFileName(_zipEntry.Name) != string.Empty)
                    {
                        // GetEntryPath throws IOException for a name such as ..\x.txt that would
                        // land outside _targetPath; the catch below turns it into a plain
                        // Exception with the same message.
                        string _filePathName = GetEntryPath(_targetPath, _zipEntry.Name);

                        string _directoryName = System.IO.Path.GetDirectoryName(_filePathName);
                        if (System.IO.Directory.Exists(_directoryName) == false)
                            System.IO.Directory.CreateDirectory(_directoryName);

                        UnZipEntry(_zipInputStream, _zipEntry, _filePathName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rethrows as a new Exception that carries only the message, so callers catching
                // IOException or other specific types will not see them here.
                throw new Exception(ex.Message);
            }
            finally
            {
                _zipInputStream.Close();
            }

            if (EndProcess != null)
            {
                int _seconds=(int)(DateTime.Now - m_startTime).TotalSeconds;
                ZipArgs e = new ZipArgs();
                e.Size = m_fileSize;
                e.ProcessedInSize = m_fileSize;
                e.Seconds = _seconds;
                e.WaitSeconds = 0;
                EndProcess(this, e);
            }
        }
        #endregion

        #region 私有方法

        private static string GetEntryPath(string _basePath, string _entryName)
        {
            // A null or empty base means the current directory; both sides are turned into
            // absolute paths so the prefix check compares like with like.
            string _baseFull = Path.GetFullPath(string.IsNullOrEmpty(_basePath) ? "." : _basePath);
            // The trailing separator keeps a sibling such as C:\out2 from passing a prefix check
            // against C:\out.
            if (!_baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _baseFull += Path.DirectorySeparatorChar;
            // Combine returns a rooted entry name as it is, and GetFullPath collapses .. segments,
            // so with base C:\out\ the entry ..\a.txt becomes C:\a.txt and is rejected below.
            string _fullPath = Path.GetFullPath(Path.Combine(_baseFull, _entryName));
            // The comparison ignores case, matching how Windows compares paths.
            if (!_fullPath.StartsWith(_baseFull, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Zip entry is outside the target directory: " + _entryName);
            return _fullPath;
        }

        private void ZipEntry(ZipOutputStream _zipOutputStream, string _sourceFileName, int _writeSize, string _type)
        {
            // FileShare.ReadWrite lets the source be read while another process still has it open
            // for writing.
            FileStream _sourceStream = new FileStream(_sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {
                ZipEntry _zipEntry = new ZipEntry(Path.GetFileName(_sourceFileName));
                _zipOutputStream.PutNextEntry(_zipEntry);

                int _size = 0;
                // _writeSize sets the read block size: 0 makes the first Read return 0 and gives
                // an empty entry, and a negative value throws when the array is created.
                byte[] _dataArr = new byte[_writeSize];
                int _processedInSize = 0;

                while ((_size = _sourceStream.Read(_dataArr, 0, _writeSize)) > 0)
                {
                    _processedInSize += _size;

                    _zipOutputStream.Write(_dataArr, 0, _size);

                    if (Processing != null)
                    {
                        ZipArgs e = new ZipArgs();
                        e.Size = m_fileSize;
                        // Progress uses whole seconds: for Size 10,000,000 and 2,000,000 bytes
                        // read after 4 s, Speed is 500,000 bytes per second, TotalSeconds is 20
                        // and WaitSeconds is 16. During the first second, Speed, TotalSeconds and
                        // WaitSeconds all stay 0.
                        e.Seconds = (int)(DateTime.Now - m_startTime).TotalSeconds;
                        e.SpanSeconds = Convert.ToInt32(e.Seconds - m_lastSeconds);
                        e.ProcessedInSize = _processedInSize;
                        if (e.Seconds != 0) e.Speed = (int)e.ProcessedInSize / e.Seconds;
                        if (e.Speed != 0) e.TotalSeconds = (int)e.Size / e.Speed;
                        e.WaitSeconds = e.TotalSeconds - e.Seconds;
                        // Both values are whole seconds, so Processing fires at most once per
                        // elapsed second and never within the operation's first second.
                        if (e.Seconds - m_lastSeconds > 0.3)
                        {
                            Processing(this, e);
                            m_lastSeconds = e.Seconds;
                        }                        
                    }
                }
            }
            catch (System.Exception e)
            {
                // Wraps any failure in a plain Exception that keeps the original as
                // InnerException.
                throw new Exception(e.Message, e);
            }
            finally
            {
                _sourceStream.Close();
            }
        }

        private void UnZipEntry(ZipInputStream _zipStream, ZipEntry _zipEntry, string _targetFileName)
        {
            // Folder entries, whose names end in a separator, produce no file.
            if (Path.GetFileName(_zipEntry.Name) == string.Empty) return;

            // File.Create overwrites any existing file at the target path.
            FileStream _streamWriter = File.Create(_targetFileName);
            try
            {
                // The buffer is capped at 8129 bytes, and an entry with an unknown size (-1) uses
                // the cap.
                byte[] _data = new byte[_zipEntry.Size > 8129 || _zipEntry.Size < 0 ? 8129 : _zipEntry.Size];
                int _size = 0;

                long _zipFileSize = _zipEntry.Size;
                int _processedInSize = 0;

                while (true)
                {
                    //从 zip 文件读取一个段内容，并得到读取了多少尺寸
                    _size = _zipStream.Read(_data, 0, _data.Length);
                    //判断读取了多少尺寸
                    if (_size > 0)
                    {
                        //将多少写到输出熏陶中
                        _streamWriter.Write(_data, 0, _size);
                        _processedInSize += _size;

                        //取下次尺寸，并判断是否为剩余长度，如果是，则只分配剩余部分，否则，继续分配
                        if (_zipFileSize >= 0 && _size + 8129 >= _zipFileSize)
                            _data = new byte[_zipFileSize - _size];

                        if (Processing != null)
                        {
                            ZipArgs e = new ZipArgs();
                            e.Size = m_fileSize;
                            e.Seconds = (int)(DateTime.Now - m_startTime).TotalSeconds;
                            e.SpanSeconds = Convert.ToInt32(e.Seconds - m_lastSeconds);
                            // Progress here is the position in the compressed input, so it is
                            // measured against m_fileSize, the zip's own length, and not against
                            // the extracted size.
                            e.ProcessedInSize = _zipStream.Position;
                            if (e.Seconds != 0) e.Speed = (int)e.ProcessedInSize / e.Seconds;
                            if (e.Speed != 0) e.TotalSeconds = (int)e.Size / e.Speed;
                            e.WaitSeconds = e.TotalSeconds - e.Seconds;
                            // The same once-per-second throttle as in ZipEntry.
                            if (e.Seconds - m_lastSeconds > 0.3)
                            {
                                Processing(this, e);
                                m_lastSeconds = e.Seconds;
                            }
                        }
                    }
                    else
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                _streamWriter.Close();
            }
        }
        #endregion
    }

    #region ZipEventArgs类

    /// <summary>
    /// A progress snapshot passed to the ZipHandler delegates: sizes are in bytes, times are in
    /// whole seconds since the operation began, and Speed is in bytes per second. Fields the code
    /// does not set stay 0.
    /// </summary>
    public class ZipArgs : EventArgs
    {
        public long Size { set; get; }
        public long ProcessedInSize { set; get; }
        public long ProcessedOutSize { set; get; }
        public int Seconds { set; get; }
        public int TotalSeconds { set; get; }
        public int WaitSeconds { set; get; }
        public int Speed { set; get; }
        public int SpanSeconds { set; get; }
    }
    #endregion

    /// <summary>
    /// The signature of BeginProcess, Processing and EndProcess; the sender is the ZipClass
    /// instance.
    /// </summary>
    public delegate void ZipHandler(object sender, ZipArgs e);

}

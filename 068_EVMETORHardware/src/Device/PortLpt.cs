/*
 * Drives a parallel-port printer through a handle from ServerUtils.LptOpen, and also appends
 * kitchen-print log lines to daily text files. Opened is computed from the handle. PrintOpened is
 * a separate flag that Open and Close set and that callers can also assign, so the two can differ.
 * Write sends through ServerUtils.LptSend, while WritePic calls the Win32 WriteFile directly on
 * the same handle. Each send returns false without writing when no handle is held.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Device
{
    public class PortLpt
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private IntPtr hLPT = INVALID_HANDLE_VALUE;

        #region Properties

        public bool Opened
        {
            get
            {
                return IsOpen();
            }
        }

        /// <summary>
        /// Because it has a public setter, it matches the last Open or Close only if nothing else
        /// assigns it.
        /// </summary>
        public bool PrintOpened
        {
            get;
            set;
        }

        #endregion

        #region Methods

        public bool Open(string lptName)
        {
            // The result replaces the field directly; a failed open stores -1, so Opened reads
            // false afterwards.
            this.hLPT = ServerUtils.LptOpen(lptName);
            if (this.hLPT == INVALID_HANDLE_VALUE)
            {
                PrintOpened = false;
                return false;
            }
            PrintOpened = true;
            return true;
        }

        public bool IsOpen()
        {
            return hLPT != INVALID_HANDLE_VALUE;
        }

        public void Close()
        {
            if (hLPT != INVALID_HANDLE_VALUE)
            {

                ServerUtils.LptClose(hLPT);
                hLPT = INVALID_HANDLE_VALUE;
            }
            // This is cleared even when no handle was held, so after Close both Opened and
            // PrintOpened are false.
            PrintOpened = false;
        }

        public bool Write(string strOut)
        {
            if (hLPT == INVALID_HANDLE_VALUE)
            {
                return false;
            }

            byte[] byWriteData = System.Text.Encoding.Default.GetBytes(strOut);
            return ServerUtils.LptSend(hLPT, byWriteData, byWriteData.Length);
        }

        public bool Write(byte[] byteData)
        {
            if (hLPT == INVALID_HANDLE_VALUE)
            {
                return false;
            }
            return ServerUtils.LptSend(hLPT, byteData, byteData.Length);
        }

        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        static extern int CreateFile(
           string lpFileName,            // 文件名
           uint dwDesiredAccess,         // 访问模式
           int dwShareMode,              // 共享模式
           int lpSecurityAttributes,     // 安全属性
           int dwCreationDisposition,    // 创建选项
           int dwFlagsAndAttributes,     // 文件属性
           int hTemplateFile             // 临时文件的句柄
       );

        // 写文件
        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile(
            //打印机的设备文件句柄
            int hFile,
            //要写入的数据
            byte[] lpBuffer,
            //要写入的数据长度
            int nNumberOfBytesToWrite,
            //实际写入的字节数
            ref int lpNumberOfBytesWritten,
            ref OVERLAPPED lpOverlapped
        );

        //The OVERLAPPED structure contains information used in asynchronous (or overlapped) input and output (I/O).
        //http://msdn.microsoft.com/en-us/library/aa363772(VS.85).aspx para anotações sobre a estrutura
        private struct OVERLAPPED
        {
            private int Internal;
            private int InternalHigh;
            private int Offset;
            private int OffSetHigh;
            private int hEvent;
        }

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(
            int hObject  // handle to object
       );

        public bool WritePic(byte[] byteData)
        {
            if (hLPT == INVALID_HANDLE_VALUE)
            {
                return false;
            }
            // A zeroed OVERLAPPED is passed by reference and the written-byte count is dropped, so
            // only WriteFile's success flag comes back. The IntPtr handle is narrowed with ToInt32
            // to fit the import's int parameter.
            OVERLAPPED op = new OVERLAPPED();
            int bytesWritten = 0;
            return WriteFile(hLPT.ToInt32(), byteData, byteData.Length, ref bytesWritten, ref op);
        }
        /// <summary>
        /// The lock is static, so log writes from every PortLpt instance in the process go through
        /// it one at a time.
        /// </summary>
        private static readonly object lockprint = new object();

        /// <summary>
        /// 打印log记录方法
        /// </summary>
        /// <param name="strinput">需要记录文本</param>
        /// <param name="projectid">项目ID</param>
        public void WriteLogs(string strinput, string projectid)
        {
            lock (lockprint)
            {
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintLog"))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintLog");
                }
                // There is one file per project and day under the application base directory. For
                // example, projectid "12" gives KitchenPrintLog\厨打日志12-<current yyyy-MM-dd>.txt,
                // and each call appends one UTF-8 line to it.
                string sfullFilePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintLog\\厨打日志" + projectid + "-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                System.IO.StreamWriter writer = null;
                try
                {
                    writer = new System.IO.StreamWriter(sfullFilePath, true, System.Text.Encoding.UTF8);
                    writer.WriteLine(strinput);
                }
                finally
                {
                    // The finally block closes the writer even when WriteLine throws, so the file
                    // is released before the lock is.
                    if (writer != null)
                    {
                        writer.Close();
                        writer = null;
                    }
                }
            }
        }

        #endregion
    }

}

/*
 * Sends raw bytes to a local device port named by initParam.LptName, which it opens as a file with
 * kernel32 CreateFile and writes with WriteFile. Open stores the handle in m_lpt, Write uses it,
 * and Close releases it and puts back INVALID_HANDLE_VALUE, which IsOpen tests. Nothing is read
 * from the port.
 */
using System;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    public class LptChannel : IPrintChannel
    {
        //初始化端口的句柄
        public const short  INVALID_HANDLE_VALUE = -1;
        //表示要进行读操作
        public const uint GENERIC_READ = 0x80000000;
        //表示要进行写操作
        public const uint GENERIC_WRITE = 0x40000000;
        //表示要对物理端口进行操作
        public const int OPEN_EXISTING  = 3;

        //打开端口的函数
        [DllImport("kernel32.dll")]
        private static extern int CreateFile
            (string lpFileName,   // 要打开的端口的路径
            uint dwDesiredAccess, // 表示要进行读写操作
            int dwShareMode,      // 共享模式，0表示不共享，非0表示共享
            int lpSecurityAttributes, // SECURITY_ATTRIBUTES结构
            int dwCreationDisposition, // 打开方式：OPEN_EXISTING表示要打开现有文件（物理端口）
            int dwFlagsAndAttributes, // 文件的属性
            int hTemplateFile  // 模板文件句柄
             );

        [DllImport("kernel32.dll")] 
        private static extern bool WriteFile(int hFile, 
            byte[] lpBuffer,   //向端口输出的数据缓存
            int nNumberOfBytesToWrite, //要输出的字节数目
            ref int lpNumberOfBytesWritten, //输出完成后输出的实际字节数
            ref OVERLAPPED lpOverlapped //OverLapped结构
            );

        //结构OverLapped
        private struct OVERLAPPED
        {
            private int Internal;
            private int InternalHigh;
            private int Offset;
            private int OffSetHigh;
            private int hEvent;
        }

        /// <summary>
        /// Handle from CreateFile, kept as an int; -1 means not open.
        /// </summary>
        private int m_lpt = INVALID_HANDLE_VALUE;

        public LptChannel()
        {
        }

        public void Open(ChannelInitParam initParam)
        {
            // Opened for writing only, with no sharing, and only if the port already exists; a
            // failed open returns -1 and throws.
            m_lpt = CreateFile(initParam.LptName, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);

            if (m_lpt == INVALID_HANDLE_VALUE) //INVALID_HANDLE_VALUE
            {
                throw new ApplicationException("打开端口" +initParam.LptName+ "]失败！");
            }
        }

        /// <summary>
        /// 判断本地IO端口是否已开启
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            if (m_lpt ==INVALID_HANDLE_VALUE)
            {
                return false;
            }
            return true;
        }

        //关闭端口
        [DllImport("kernel32.dll")] 
        private static extern bool CloseHandle(int hObject ///打开的端口的句柄
            );

        public void Close()
        {
            if (m_lpt != INVALID_HANDLE_VALUE)
            {
                // A second Close does nothing because the handle has been reset after the first.
                CloseHandle(m_lpt);
                m_lpt = INVALID_HANDLE_VALUE;
            }
        }

        public void Write(byte[] byteData)
        {
            // Writing on a closed channel or with an empty array is skipped without an error.
            if (m_lpt == INVALID_HANDLE_VALUE)
            {
                return;
            }

            if (byteData.Length == 0)
            {
                return;
            }

            int lpNumberOfBytesWritten = 0;                /*实际发送的数目*/ 
            // A zeroed OVERLAPPED is passed by reference; only the call's success is checked, not
            // whether the byte count written matches the length.
            OVERLAPPED pov = new OVERLAPPED();
            if (!WriteFile(m_lpt, byteData, byteData.Length, ref lpNumberOfBytesWritten, ref pov))
            {
                throw new ApplicationException("向端口写入数据失败！");
            }
        }

        /// <summary>
        /// Nothing is sent or received here; the call returns 0 and leaves receiveData unchanged.
        /// </summary>
        public int Write(byte[] byteSend, ref byte[] receiveData)
        {
            return 0;
        }
    }
}

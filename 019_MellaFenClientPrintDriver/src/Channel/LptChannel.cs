/*
 * Writes raw bytes to a parallel port that is opened as a file through the Win32 CreateFile,
 * WriteFile and CloseHandle calls. Open stores the returned handle in m_lpt, and IsOpen and Write
 * compare it with INVALID_HANDLE_VALUE. Close releases the handle and stores that value again.
 * Open must come before Write, and a failed Open leaves the channel counted as closed.
 */
using System;
using System.Runtime.InteropServices;
using MellaFen.Client.PrintDriver.Param;

namespace MellaFen.Client.PrintDriver.Channel
{
    public class LptChannel : IPrintChannel
    {
        /// <summary>
        /// CreateFile returns -1 on failure, the same value as this constant. m_lpt starts at this
        /// value, so a new channel counts as closed.
        /// </summary>
        public const short INVALID_HANDLE_VALUE = -1;
        public const uint GENERIC_READ = 0x80000000;
        public const uint GENERIC_WRITE = 0x40000000;
        public const int OPEN_EXISTING = 3;

        /// <summary>
        /// 打开并口
        /// </summary>
        /// <param name="lpFileName"></param>
        /// <param name="dwDesiredAccess"></param>
        /// <param name="dwShareMode"></param>
        /// <param name="lpSecurityAttributes"></param>
        /// <param name="dwCreationDisposition"></param>
        /// <param name="dwFlagsAndAttributes"></param>
        /// <param name="hTemplateFile"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]

        static extern int CreateFile(
                string lpFileName,
                uint dwDesiredAccess,
                int dwShareMode,
                int lpSecurityAttributes,
                int dwCreationDisposition,
                int dwFlagsAndAttributes,
                int hTemplateFile);
        /// <summary>
        /// 写入并口
        /// </summary>
        /// <param name="hFile"></param>
        /// <param name="lpBuffer"></param>
        /// <param name="nNumberOfBytesToWrite"></param>
        /// <param name="lpNumberOfBytesWritten"></param>
        /// <param name="lpOverlapped"></param>
        /// <returns></returns>

        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile(

                int hFile,
                byte[] lpBuffer,
                int nNumberOfBytesToWrite,
                ref int lpNumberOfBytesWritten,
                ref OVERLAPPED lpOverlapped);
        /// <summary>
        /// 关闭并口
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]

        private static extern bool CloseHandle(int hObject);

        /// <summary>
        /// 打开通道
        /// </summary>
        /// <param name="initParam">通道参数（并口名称）</param>
        public void Open(ChannelInitParam initParam)
        {
            // Opens LptName for writing only, with no sharing, and only if it already exists. On
            // failure m_lpt becomes INVALID_HANDLE_VALUE and IsOpen returns false.
            m_lpt = CreateFile(initParam.LptName, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
        }
        /// <summary>
        /// 获取通道状态
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            if (m_lpt == INVALID_HANDLE_VALUE)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 关闭通道
        /// </summary>
        public void Close()
        {
            if (m_lpt != INVALID_HANDLE_VALUE)
            {
                CloseHandle(m_lpt);
                m_lpt = (int)INVALID_HANDLE_VALUE;
            }
        }
        /// <summary>
        /// 写入并口
        /// </summary>
        /// <param name="byteData">字节数组</param>
        public void Write(Byte[] byteData)
        {
            // Writing to a closed port or writing an empty array does nothing. Only a failed
            // WriteFile raises an exception.
            if (m_lpt == INVALID_HANDLE_VALUE)
            {
                return;
            }
            if (byteData.Length == 0)
                return;

            int ByteWrite = 0;
            // The handle was opened without the overlapped flag, so the call completes before
            // returning. The zeroed OVERLAPPED only fills the by-reference parameter.
            OVERLAPPED newOverlapped = new OVERLAPPED();
            if (!WriteFile(m_lpt, byteData, byteData.Length, ref ByteWrite, ref newOverlapped))
            {
                throw new ApplicationException("向端口写入数据失败！");
            }
        }
        private int m_lpt = INVALID_HANDLE_VALUE; //并口句柄

        /// <summary>
        /// Passed zero-filled to WriteFile; none of its fields is read or set here.
        /// </summary>
        private struct OVERLAPPED
        {
            private Int32 Internal;
            private Int32 InternalHigh;
            private Int32 Offset;
            private Int32 OffSetHigh;
            private Int32 hEvent;
        }
    }
}

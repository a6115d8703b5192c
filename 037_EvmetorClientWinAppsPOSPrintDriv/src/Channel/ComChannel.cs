/*
 * Drives a printer over a serial port through direct kernel32 calls rather than System.IO.Ports.
 * Open builds the port name from the port number and opens the device exclusively. It sets read
 * timeouts so reads return at once, then writes baud rate, byte size, parity and stop bits over
 * the port's current settings. The handle hComm is shared by every method, and -1 marks a closed
 * port. Write and Read do nothing while it is -1, and Close resets it so Open can run again.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    public class ComChannel : IPrintChannel
    {
        /// <summary>
        /// Set true only after SetCommState succeeds in Open and reset by Close; the read and write
        /// methods test hComm instead of this flag.
        /// </summary>
        private bool Opened = false;

        /// <summary>
        /// Win32 access rights that Open combines to ask for reading and writing together;
        /// OPEN_EXISTING makes CreateFile fail when the named port does not exist.
        /// </summary>
        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const int OPEN_EXISTING = 3;
        private const int INVALID_HANDLE_VALUE = -1;

        // Parity
        private const byte NOPARITY = 0;
        private const byte ODDPARITY = 1;
        private const byte EVENPARITY = 2;
        private const byte MARKPARITY = 3;
        private const byte SPACEPARITY = 4;

        // StopBits
        private const byte ONESTOPBIT = 0;
        private const byte ONE5STOPBITS = 1;
        private const byte TWOSTOPBITS = 2;

        /// <summary>
        /// Mirrors the Win32 DCB so it can be passed by ref to GetCommState and SetCommState; flags
        /// packs the native bit fields into one uint, and Open leaves it exactly as GetCommState
        /// returned it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public uint flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public char XonChar;
            public char XoffChar;
            public char ErrorChar;
            public char EofChar;
            public char EvtChar;
            public ushort wReserved1;
        }

        /// <summary>
        /// Timeout values in milliseconds exchanged with GetCommTimeouts and SetCommTimeouts; Open
        /// overwrites all five before applying them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMMTIMEOUTS
        {
            public int ReadIntervalTimeout;
            public int ReadTotalTimeoutMultiplier;
            public int ReadTotalTimeoutConstant;
            public int WriteTotalTimeoutMultiplier;
            public int WriteTotalTimeoutConstant;
        }

        /// <summary>
        /// Passed zeroed to ReadFile and WriteFile; CreateFile is called with flags 0, so the
        /// handle is not overlapped and both calls complete synchronously.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OVERLAPPED
        {
            public int Internal;
            public int InternalHigh;
            public int Offset;
            public int OffsetHigh;
            public int hEvent;
        }

        /// <summary>
        /// Returns the handle as an int, with -1 (INVALID_HANDLE_VALUE) on failure, which is the
        /// value Open checks.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int CreateFile
        (
            string lpFileName,
            uint dwDesiredAccess,
            int dwShareMode,
            int lpSecurityAttributes,
            int dwCreationDisposition,
            int dwFlagsAndAttributes,
            int hTemplateFile
        );

        [DllImport("kernel32.dll")]
        private static extern bool GetCommState(int hFile, ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool BuildCommDCB(string lpDef, ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool SetCommState(int hFile, ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool GetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        private static extern bool SetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        private static extern bool ReadFile
        (
            int hFile,
            byte[] lpBuffer,
            int nNumberOfBytesToRead,
            ref int lpNumberOfBytesRead,
            ref OVERLAPPED lpOverlapped
        );

        [DllImport("kernel32.dll")]
        private static extern bool WriteFile
        (
            int hFile,
            byte[] lpBuffer,
            int nNumberOfBytesToWrite,
            ref int lpNumberOfBytesWritten,
            ref OVERLAPPED lpOverlapped
        );

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(int hObject);

        [DllImport("kernel32.dll")]
        private static extern uint GetLastError();

        /// <summary>
        /// -1 means no port is open; every method compares against this value before touching the
        /// device.
        /// </summary>
        int hComm = -1;

        #region Method
        public ComChannel() { }

        public void Open(ChannelInitParam initParam)
        {
            DCB dcb = new DCB();
            COMMTIMEOUTS ctoCommPort = new COMMTIMEOUTS();

            // For example PortNum 3 gives "COM3". Share mode 0 requests exclusive access, so the
            // open fails while another process holds the port.
            string COMName = "COM" + initParam.PortNum.ToString();
            hComm = CreateFile(COMName, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
            if (hComm == -1)
            {
                throw (new ApplicationException("打开端口[" + COMName + "]失败！"));
            }
            else
            {
                //将超时参数调整为0,以设置为非阻塞方式。
                GetCommTimeouts(hComm, ref ctoCommPort);
                // A ReadIntervalTimeout with all bits set (-1), combined with zero read totals,
                // makes ReadFile return at once with whatever bytes are already buffered, even
                // none. Zero write values mean no total timeout is applied to writes.
                ctoCommPort.ReadIntervalTimeout = -1;
                ctoCommPort.ReadTotalTimeoutConstant = 0;
                ctoCommPort.ReadTotalTimeoutMultiplier = 0;
                ctoCommPort.WriteTotalTimeoutMultiplier = 0;
                ctoCommPort.WriteTotalTimeoutConstant = 0;
                SetCommTimeouts(hComm, ref ctoCommPort);

                //获得当前串口参数。
                if (!GetCommState(hComm, ref dcb))
                {
                    // The error code is read before Close so that the CloseHandle call cannot
                    // replace it.
                    uint nErrCode = GetLastError();
                    Close();
                    throw (new ApplicationException("打开端口[" + COMName + "]时执行GetCommState()失败！\r\n错误号: " + nErrCode.ToString()));
                }
                else
                {
                    //configure port parameter 
                    dcb.BaudRate = initParam.BaudRate;
                    dcb.ByteSize = initParam.ByteSize;
                    // A letter other than N, O, E, M or S, in either case, leaves the parity that
                    // GetCommState returned.
                    switch (initParam.Parity)
                    {
                        case 'N':
                        case 'n':
                            dcb.Parity = NOPARITY;
                            break;
                        case 'O':
                        case 'o':
                            dcb.Parity = ODDPARITY;
                            break;
                        case 'E':
                        case 'e':
                            dcb.Parity = EVENPARITY;
                            break;
                        case 'M':
                        case 'm':
                            dcb.Parity = MARKPARITY;
                            break;
                        case 'S':
                        case 's':
                            dcb.Parity = SPACEPARITY;
                            break;
                        default:
                            break;
                    }

                    // Only 1 and 2 are mapped; any other value, including one meaning 1.5 stop
                    // bits, keeps the current setting.
                    switch (initParam.StopBits)
                    {
                        case 1:
                            dcb.StopBits = ONESTOPBIT;
                            break;
                        case 2:
                            dcb.StopBits = TWOSTOPBITS;
                            break;
                        default:
                            break;
                    }

                    //normal set port param
                    if (!SetCommState(hComm, ref dcb))
                    {
                        uint ret = GetLastError();
                        Close();
                        throw (new ApplicationException("打开端口[" + COMName + "]执行SetCommState()失败！\r\n错误号: " + ret.ToString()));
                    }
                    else
                        Opened = true; // condition port open 
                }
            }
        }

        /// <summary>
        /// Does nothing when no handle is open, so the error paths in Open and any caller can call
        /// it repeatedly without harm.
        /// </summary>
        public void Close()
        {
            if (hComm != -1)
            {
                CloseHandle(hComm);
                Opened = false;
                hComm = -1;
            }
        }
        /// <summary>
        /// Throws only when WriteFile reports failure. A null array throws only while the port is
        /// open, because Length is read inside the handle check.
        /// </summary>
        public void Write(byte[] WriteBytes)
        {
            int Written = 0;
            OVERLAPPED op = new OVERLAPPED();
            if (hComm != -1)
            {
                // Nothing happens when the port is closed.
                if (!WriteFile(hComm, WriteBytes, WriteBytes.Length, ref Written, ref op))
                {
                    throw new ApplicationException("向端口写入数据失败！");
                }
            }
        }
        /// <summary>
        /// Returns the byte count WriteFile reports, or 0 when the port is closed. A failed
        /// WriteFile is not thrown here; it only shows in the returned count.
        /// </summary>
        public int Write(byte[] byteSend, ref byte[] receiveData)
        {
            int retBytes = 0;
            OVERLAPPED op = new OVERLAPPED();

            if (hComm != -1)
            {
                //发送数据到打印机
                WriteFile(hComm, byteSend, byteSend.Length, ref retBytes, ref op);
            }
            return retBytes;
        }
        /// <summary>
        /// Because Open set zero-wait read timeouts, the result holds only bytes already buffered,
        /// so it can be shorter than NumBytes or empty. It is null when the port is closed.
        /// </summary>
        public byte[] Read(int NumBytes)
        {
            byte[] ReadBytes = null;
            byte[] buffer = new byte[NumBytes];

            if (hComm != -1)
            {
                OVERLAPPED ovRead = new OVERLAPPED();
                int Readed = 0;
                ReadFile(hComm, buffer, NumBytes, ref Readed, ref ovRead);
                ReadBytes = new byte[Readed];
                Array.Copy(buffer, ReadBytes, Readed);
            }

            return ReadBytes;
        }
        #endregion
    }
}

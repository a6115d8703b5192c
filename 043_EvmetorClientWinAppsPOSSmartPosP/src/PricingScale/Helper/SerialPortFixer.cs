using System;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper
{
    /// <summary>
    /// 串口打开前清除驱动留下的"出错即中止"标志（fAbortOnError），否则一次通讯错误后串口一直读写失败。
    /// 只有Windows的串口有此标志，其他系统不用处理。
    /// </summary>
    public static class SerialPortFixer
    {
        private const uint GENERIC_READ_WRITE = 0xC0000000;
        private const uint OPEN_EXISTING = 3;
        private const int AbortOnErrorBit = 14;

        [StructLayout(LayoutKind.Sequential)]
        private struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public int Flags;
            public short wReserved;
            public short XonLim;
            public short XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public short wReserved1;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateFile(string name, uint access, int share, IntPtr security, uint creation, int flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetCommState(IntPtr file, ref DCB dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetCommState(IntPtr file, ref DCB dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        public static void Execute(string portName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || string.IsNullOrEmpty(portName))
            {
                return;
            }
            IntPtr handle = CreateFile(@"\\.\" + portName, GENERIC_READ_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            if (handle == new IntPtr(-1))
            {
                return;
            }
            try
            {
                DCB dcb = new DCB();
                dcb.DCBlength = Marshal.SizeOf(dcb);
                if (GetCommState(handle, ref dcb) && (dcb.Flags & (1 << AbortOnErrorBit)) != 0)
                {
                    dcb.Flags &= ~(1 << AbortOnErrorBit);
                    SetCommState(handle, ref dcb);
                }
            }
            finally
            {
                CloseHandle(handle);
            }
        }
    }
}

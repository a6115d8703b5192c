/*
 * Declares P/Invoke entry points in IssPos.dll for point-of-sale hardware. They cover database
 * initialisation, serial and parallel port I/O, adding rows of print data, driver printing, and a
 * group of mw_rf_ calls for loading keys, authentication, block reads and writes, and halting.
 * Each open or init call returns an IntPtr handle that the matching send, read, close, exit or
 * mw_rf_ call takes, so the handle must be kept until it is closed. No CharSet is given, so
 * strings marshal with the default ANSI encoding.
 */
namespace EVMETOR.Balance.Utils
{
    using System;
    using System.Runtime.InteropServices;

    internal class DeviceApi
    {
        [DllImport("IssPos.dll")]
        public static extern bool InitPos(string lpszProductcode, string lpszServer, string lpszDbName, string lpszUid, string lpszPwd);
        /// <summary>
        /// Returns the handle that CommSend, CommRead and CommClose take; the char parity argument
        /// marshals as a single ANSI byte.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern IntPtr CommOpen(int PortNum, int BaudRate, char cParity, byte ByteSize, byte StopBits);
        [DllImport("IssPos.dll")]
        public static extern bool CommClose(IntPtr hComm);
        [DllImport("IssPos.dll")]
        public static extern int CommSend(IntPtr hComm, byte[] lpBuffer, int nNumberOfBytesToWrite);
        [DllImport("IssPos.dll")]
        public static extern int CommRead(IntPtr hComm, byte[] lpBuffer, int nBuffersize);
        [DllImport("IssPos.dll")]
        public static extern IntPtr LptOpen(string lpszLPT);
        [DllImport("IssPos.dll")]
        public static extern void LptClose(IntPtr hLPT);
        [DllImport("IssPos.dll")]
        public static extern bool LptSend(IntPtr hLPT, byte[] lpBuffer, int nNumberOfBytesToWrite);
        [DllImport("IssPos.dll")]
        public static extern void AddPrintData(uint dwRow, string lpszText, bool bBigFont);
        [DllImport("IssPos.dll")]
        public static extern bool WinDrvPrint(string printerName, uint dwCount);
        [DllImport("IssPos.dll")]
        public static extern IntPtr mw_rf_init(int port, int baud);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_exit(IntPtr icdev);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_card(IntPtr icdev, byte mode, ref uint Snr);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_authentication(IntPtr icdev, byte mode, byte sec);
        /// <summary>
        /// The data array is marshalled out-only with a fixed size of 0x10 (16) bytes, so the
        /// caller passes a buffer of at least that length for native code to fill.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_read(IntPtr icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 0x10)] byte[] data);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_write(IntPtr icdev, byte adr, byte[] data);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_check_write(IntPtr icdev, uint Snr, byte mode, byte adr, byte[] data);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_halt(IntPtr icdev);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_beep(IntPtr icdev, ushort p_time);
        [DllImport("IssPos.dll")]
        public static extern short mw_rf_reset(IntPtr icdev, ushort p_time);
    }
}

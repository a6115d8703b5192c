/*
 * Declares the entry points of the native IssPos.dll for managed callers, with strings marshaled
 * as ANSI. The functions fall into groups: startup and dongle queries, the URF and URD calls,
 * string transforms that fill a caller-sized StringBuilder, serial and parallel port I/O, a print
 * path, and the mw_rf_ card functions. Each port group and the card group work through an IntPtr
 * handle. That group's open or init call returns the handle, and the group's other calls take it
 * back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.Renbenor.Common
{
    /// <summary>
    /// 加密狗及外部设备接口函数
    /// </summary>
    public static class LockFunc
    {
        /// <summary>
        /// Hands the server, database name, login, password and a spid to the library, and returns
        /// its int status as it comes back.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "InitPos", CharSet = CharSet.Ansi)]
        public static extern int InitPos(string lpszProductcode, string lpszTitle, string lpszServer, string lpszDbName, string lpszUid, string lpszPwd, int spid);

        /// <summary>
        /// The caller allocates the StringBuilder and passes its capacity as size, because the
        /// native side writes into the marshaled buffer and only this number bounds the write.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "GetDongleInfo", CharSet = CharSet.Ansi)]
        public static extern bool GetDongleInfo(StringBuilder sbInfo, int size);

        [DllImport("IssPos.dll", EntryPoint = "IsDemo", CharSet = CharSet.Ansi)]
        public static extern bool IsDemo();

        [DllImport("IssPos.dll", EntryPoint = "IsDemoDongle", CharSet = CharSet.Ansi)]
        public static extern bool IsDemoDongle();

        [DllImport("IssPos.dll", EntryPoint = "URF", CharSet = CharSet.Ansi)]
        public static extern int URF(int intType, string lpszRegisterNo);

        [DllImport("IssPos.dll", EntryPoint = "URD", CharSet = CharSet.Ansi)]
        public static extern int URD(string lpszDelayCode);

        /// <summary>
        /// No length is passed, so the text is rewritten inside the StringBuilder's own buffer and
        /// its capacity must already hold the result; pbDerypt works the same way.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "pbEncrypt", CharSet = CharSet.Ansi)]
        public static extern void pbEncrypt(StringBuilder sb);

        [DllImport("IssPos.dll", EntryPoint = "pbDerypt", CharSet = CharSet.Ansi)]
        public static extern void pbDerypt(StringBuilder sb);

        /// <summary>
        /// The source goes in as ANSI text and the output lands in sbBuffer, bounded by size; all
        /// four des functions share this shape and report success as a bool.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "desEncrypt", CharSet = CharSet.Ansi)]
        public static extern bool desEncrypt(string source, StringBuilder sbBuffer, int size);

        [DllImport("IssPos.dll", EntryPoint = "desDerypt", CharSet = CharSet.Ansi)]
        public static extern bool desDerypt(string source, StringBuilder sbBuffer, int size);

        [DllImport("IssPos.dll", EntryPoint = "desEnStr", CharSet = CharSet.Ansi)]
        public static extern bool desEnStr(string source, StringBuilder sbBuffer, int size);

        [DllImport("IssPos.dll", EntryPoint = "desDeStr", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size);

        [DllImport("IssPos.dll", EntryPoint = "checkSX3500", CharSet = CharSet.Ansi)]
        public static extern int checkSX3500(int ll_port, long ll_baud);

        /// <summary>
        /// With CharSet.Ansi the char parity argument crosses as a single byte; the returned handle
        /// feeds CommSend, CommRead and CommClose.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "CommOpen", CharSet = CharSet.Ansi)]
        public static extern IntPtr CommOpen(int PortNum, int BaudRate, char cParity, byte ByteSize, byte StopBits);

        [DllImport("IssPos.dll", EntryPoint = "CommClose", CharSet = CharSet.Ansi)]
        public static extern bool CommClose(IntPtr hComm);

        [DllImport("IssPos.dll", EntryPoint = "CommSend", CharSet = CharSet.Ansi)]
        public static extern int CommSend(IntPtr hComm, byte[] lpBuffer, int nNumberOfBytesToWrite);

        /// <summary>
        /// A byte array is blittable, so it is pinned for the call and any bytes the native side
        /// writes into it are visible afterwards; nBuffersize should not exceed the array's length.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "CommRead", CharSet = CharSet.Ansi)]
        public static extern int CommRead(IntPtr hComm, byte[] lpBuffer, int nBuffersize);

        [DllImport("IssPos.dll", EntryPoint = "LptOpen", CharSet = CharSet.Ansi)]
        public static extern IntPtr LptOpen(string lpszLPT);

        [DllImport("IssPos.dll", EntryPoint = "LptClose", CharSet = CharSet.Ansi)]
        public static extern void LptClose(IntPtr hLPT);

        [DllImport("IssPos.dll", EntryPoint = "LptSend", CharSet = CharSet.Ansi)]
        public static extern bool LptSend(IntPtr hLPT, byte[] lpBuffer, int nNumberOfBytesToWrite);

        [DllImport("IssPos.dll", EntryPoint = "AddPrintData", CharSet = CharSet.Ansi)]
        public static extern void AddPrintData(uint dwRow, string lpszText, bool bBigFont);

        [DllImport("IssPos.dll", EntryPoint = "WinDrvPrint", CharSet = CharSet.Ansi)]
        public static extern bool WinDrvPrint(string printerName, uint dwCount);

        /// <summary>
        /// The IntPtr returned here is the device handle that every other mw_rf_ function takes,
        /// including mw_rf_exit.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "mw_rf_init", CharSet = CharSet.Ansi)]
        public static extern IntPtr mw_rf_init(int port, int baud);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_exit", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_exit(IntPtr icdev);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_load_key", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey);

        /// <summary>
        /// The card serial comes back through the ref Snr variable, and mw_rf_check_write takes
        /// that serial as a parameter.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "mw_rf_card", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_card(IntPtr icdev, byte mode, ref uint Snr);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_authentication", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_authentication(IntPtr icdev, byte mode, byte sec);

        /// <summary>
        /// The caller should pass a buffer of at least 16 bytes; [Out] marks the array as filled by
        /// the native side.
        /// </summary>
        [DllImport("IssPos.dll", EntryPoint = "mw_rf_read", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_read(IntPtr icdev, byte adr, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_write", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_write(IntPtr icdev, byte adr, byte[] data);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_check_write", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_check_write(IntPtr icdev, uint Snr, byte mode, byte adr, byte[] data);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_changeb3", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_changeb3(IntPtr icdev, byte @set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_halt", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_halt(IntPtr icdev);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_beep", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_beep(IntPtr icdev, ushort p_time);

        [DllImport("IssPos.dll", EntryPoint = "mw_rf_reset", CharSet = CharSet.Ansi)]
        public static extern short mw_rf_reset(IntPtr icdev, ushort p_time);
    }
}

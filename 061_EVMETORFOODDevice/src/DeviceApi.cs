/*
 * Declares native entry points in IssPos.dll for initialisation, serial and parallel port access,
 * printing through a Windows printer, and a card reader. Each open or init call returns an IntPtr
 * handle, which the matching send, read and close calls take. A handle must therefore be opened
 * before it is used and closed once afterwards. The class is internal and keeps no managed state;
 * it only forwards calls.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// 说明：
    /// 接口API调用
    /// </summary>
    class DeviceApi
    {
        /// <summary>
        /// The bool results use the default marshalling of a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern  bool InitPos(string lpszProductcode, string lpszServer, string lpszDbName, string lpszUid, string lpszPwd); 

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



        //射频接口
        [DllImport("IssPos.dll")]
        public static extern IntPtr mw_rf_init(Int32 port, Int32 baud);     //初始化射频端口
        /// <summary>
        /// Every mw_rf_ call except mw_rf_init takes the handle returned by mw_rf_init and returns
        /// a 16-bit code that is passed back unchanged.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_exit(IntPtr icdev);   //关闭射频端口

        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey);  //装入密码
        /// <summary>
        /// Snr is passed by reference, so the native call can write a 32-bit value back into the
        /// caller's variable.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_card(IntPtr icdev, byte mode, ref UInt32 Snr);   //寻卡
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_authentication(IntPtr icdev, byte mode, byte sec);  //验证密码
        /// <summary>
        /// data is marshalled as a 16-element output array, so the caller passes a buffer of at
        /// least 16 bytes that is filled on return.
        /// </summary>
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_read(IntPtr icdev, byte adr, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16), Out] byte[] data);     //读卡
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_write(IntPtr icdev, byte adr, byte[] data);     //写卡
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_check_write(IntPtr icdev, UInt32 Snr, byte mode, byte adr, byte[] data);  // 写卡并校验
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);   //修改控制块及密码
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_halt(IntPtr icdev);   //中止射频卡
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_beep(IntPtr icdev, UInt16 p_time);   //射频蜂鸣器响
        [DllImport("IssPos.dll")]
        public static extern Int16 mw_rf_reset(IntPtr icdev, UInt16 p_time);   //射频复位
    }
}

/*
 * Receives the fixed-width reply written by the native BankTrans call. It uses the same
 * sequential, 1-byte-packed ANSI layout as InputData, and its fields span 491 bytes. ToOutputModel
 * turns each array back into a string, decimal or date.
 */
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    //c#从内存申请空间
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct OutputData {
        /// <summary>
        /// Two chars, trimmed into OutputModel.resp_code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] resp_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] bank_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] card_no;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] expr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] reference;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] trace;
        /// <summary>
        /// Twelve digits in cents, so "000000001235" reads back as 12.35.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] amount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 199)]
        public char[] resp_chin;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] QRTradeNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] TerNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public char[] TransType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 56)]
        public char[] szAuthNo;
        /// <summary>
        /// Fourteen digits parsed as yyyyMMddHHmmss; anything else reads back as null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public char[] szDateTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] realAmount;
    }
}

using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    //c#从内存申请空间
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct OutputData {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public char[] resp_code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public char[] bank_code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public char[] card_no;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public char[] expr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public char[] reference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public char[] trace;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public char[] amount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 199)]
        public char[] resp_chin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public char[] QRTradeNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public char[] UserNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public char[] TerNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public char[] TransType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 56)]
        public char[] szAuthNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public char[] szDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public char[] realAmount;
    }
}

/*
 * Describes the request buffer laid out for the native BankTrans call. Fields are sequential, with
 * 1-byte packing and ANSI chars, so each char is one byte and the struct spans 476 bytes with no
 * gaps. Field order and the SizeConst values define the native layout, so neither should change
 * without the other. The conversion helpers fill each array with exactly its SizeConst chars.
 */
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    //c#从内存申请空间
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct InputData {
        /// <summary>
        /// 初始化时配置返回二维码的最大宽高，用的是这个参数，别的读不出来
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] posid;
        /// <summary>
        /// 初始化时传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] operid;
        /// <summary>
        /// 初始化传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] trans;
        /// <summary>
        /// 初始化传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] amount;
        /// <summary>
        /// 初始化传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] TipsAmount;
        /// <summary>
        /// 初始化传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] old_date;
        /// <summary>
        /// 初始化传入0
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] old_reference;
        //无用的初始化传入0
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] PreAuthNo;
        //无用
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] TerNo;
        /// <summary>
        /// Two digits, zero-padded from InputModel.PayNo, so 9 becomes "09".
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] PayNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
        public char[] trk2; //刷卡格式为===906227****0014=********，扫码格式为628285******3688，插卡/非接格式为===528104/906230=
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
        public char[] trk3;//刷卡格式为 156521128200012062100009006227+5=0+09999140,银联二维码格式为 156514601107+5=00000000，非银联二维码格式为6899198415624499+5=001+000393385，插卡格式为 156519701507=000102+D5=0004026046440000。
        /// <summary>
        /// 扫码时传入
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] QRCode;
        /// <summary>
        /// 100 chars, space-padded from InputModel.QRTradeNo.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] QRTradeNo;
        /// <summary>
        /// Four chars, space-padded or cut from InputModel.QRCardNo.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[] QRCardNo;
        /// <summary>
        /// Last field: 50 chars from InputModel.Order, which closes the 476-byte request.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] Order;
    }
}

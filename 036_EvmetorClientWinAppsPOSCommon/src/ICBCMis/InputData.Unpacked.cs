/*
 * Fixed-size request record handed to native code as one block of 476 single-byte characters. With
 * no StructLayout attribute, a C# struct defaults to sequential layout and ANSI characters, so
 * each char[] field marshals as exactly SizeConst bytes in declaration order.
 */
using System.Runtime.InteropServices;


namespace Evmetor.Client.WinApps.POS.Common.ICBCMis
{

    public struct InputData
    {
        /// <summary>
        /// Every array must be created with exactly its SizeConst length before marshaling, or the
        /// marshaler rejects the struct, so pad unused positions rather than shortening the array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[]  posid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[]  operid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[]  trans;//[2];/*2*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[]  amount;//[12];/*12*/ 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[]  TipsAmount;//[12]; // add 2013-7-11
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[]  old_date;//[8];//POS流水号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[]  old_reference;//[8];/*原交易参考号*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[]  PreAuthNo;//[6]; /*预授权码*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[]  TerNo;//[15]; /*合作商户号*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[]  PayNo;//[2]; /*分期付款期数*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
        public char[]  trk2;//[37];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
        public char[]  trk3;//[104];
        /// <summary>
        /// Reordering or resizing any field shifts all later offsets; for example, QRCode starts at
        /// byte 222, the total size of the twelve fields above it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]                                         //接口更改点3 2015-7-27
        public char[]  QRCode;//[100]; //二维码消费传入二维码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[]  QRTradeNo;//[100]; //退货输入原交易二维码交易流水号一起退
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[]  QRCardNo;//[4]; //卡号后四位
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[]  Order;//[50]; //订单号 
    }
}

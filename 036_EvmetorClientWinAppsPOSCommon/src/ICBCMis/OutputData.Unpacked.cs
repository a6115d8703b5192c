/*
 * Fixed-size reply record that native code fills in and managed code reads back field by field.
 * The default sequential ANSI layout makes it 333 single-byte characters, and each char[] holds
 * exactly its SizeConst count after unmarshaling.
 */
using System.Runtime.InteropServices;


namespace Evmetor.Client.WinApps.POS.Common.ICBCMis
{

    public struct OutputData
    { 
        /// <summary>
        /// Field order and sizes must match the native layout exactly: resp_code sits at offset 0
        /// and resp_chin at offset 72, after 2+20+20+4+8+6+12 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[]  resp_code;//[2];/*00 ： 交易成功 01 ： 交易失败(硬件接口返回ICBCMIS_NG) 其他 :返回错误提示码*/         
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[]  bank_code;//[20];/*原交易交易流水号*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[]  card_no;//[20];/*从磁卡2道信息中获得*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public char[]  expr;//[4];/*卡有效期4位，仅外卡使用*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[]  reference;//[8];/*外卡使用，终端交易查询号/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[]  trace;//[6];/*工行返回交易参考号综合业务系统流水号*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[]  amount;//[12];/*交易金额*/
        /// <summary>
        /// Converting a field with new string(array) keeps every element, including any trailing
        /// padding or '\0' characters, so the text usually needs trimming before it is displayed or
        /// compared.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[]  resp_chin;//[100];/*交易失败或成功提示信息*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[]  QRTradeNo;//[100];// 微信、支付宝交易流水号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[]  UserNo;// [12]; // 客户号 add 2013-7-11
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[]  TerNo;//[15]; // 终端号 add 2013-7-11 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[]  TransType;//[2]; // 传画面的交易类型 add 2013-7-11
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[]  szAuthNo;//[6]; // 银联返回授权号 add 2013-7-11
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public char[]  szDateTime;//[14];// 银联返回日期时间域 add 2013-7-11
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[]  realAmount;//[12];// 银联返回实际交易金额 add 2013-7-11
    }
}

/*
 * Describes a flexible barcode record as thirteen 4-byte integers laid out in declaration order
 * for unmanaged marshalling. The offset comments count four bytes per field. Each field is
 * marshalled as I4, so the layout stays fixed for native code that reads the fields by position.
 */
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 弹性码结构体
    /// </summary>
    public struct FlexiBarcode
    {
        /// <summary>
        /// Offsets grow by four per field. PData2Shift, the thirteenth field, starts at 48, so the
        /// whole record is 52 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int RecordNo;			//0  记录号
        [MarshalAs(UnmanagedType.I4)]
        public int RecSize;				//04 记录块大小
        [MarshalAs(UnmanagedType.I4)]
        public int FlagType;			//8
        [MarshalAs(UnmanagedType.I4)]
        public int ItemDigit;			//12
        [MarshalAs(UnmanagedType.I4)]
        public int PData1Digit;			//16
        [MarshalAs(UnmanagedType.I4)]
        public int PData2Digit;			//20
        [MarshalAs(UnmanagedType.I4)]
        public int MidChkDigit;			//24
        [MarshalAs(UnmanagedType.I4)]
        public int LastChkDigit;		//28
        [MarshalAs(UnmanagedType.I4)]
        public int BarcodeType;			//32 条码类型
        [MarshalAs(UnmanagedType.I4)]
        public int PData1;				//36
        [MarshalAs(UnmanagedType.I4)]
        public int PData2;				//40
        [MarshalAs(UnmanagedType.I4)]
        public int PData1Shift;			//44
        [MarshalAs(UnmanagedType.I4)]
        public int PData2Shift;			//48
    }
}

using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// Every field is a 4-byte integer, so dates and times are packed numbers rather than DateTime,
    /// and the record marshals to 40 bytes.
    /// </summary>
    public struct SMDiscount
    {
        [MarshalAs(UnmanagedType.I4)]
        public int StartDate;	//促销开始日期	yy-mm-dd
        [MarshalAs(UnmanagedType.I4)]
        public int StartTime;	//促销开始时间	hh:mm:ss
        [MarshalAs(UnmanagedType.I4)]
        public int EndDate;		//促销结束日期	yy-mm-dd
        [MarshalAs(UnmanagedType.I4)]
        public int EndTime;		//促销结束时间	hh:mm:ss
        [MarshalAs(UnmanagedType.I4)]
        public int FirstLIM;		//第1设定值	单位Kg 
        [MarshalAs(UnmanagedType.I4)]
        public int Within1stLIM;	//第1设定值以下价格	单位元 
        [MarshalAs(UnmanagedType.I4)]
        public int SecondLIM;	//第2设定值	单位Kg 
        [MarshalAs(UnmanagedType.I4)]
        public int Within2ndLIM;	//第2设定值以下价格	单位元 
        [MarshalAs(UnmanagedType.I4)]
        public int DisType;		//指定数量负减	（0、负减SW1打折，1、折扣商品SW1打折，2、指定数量负减）
        [MarshalAs(UnmanagedType.I4)]
        public int MarkDown;		//降价
    }
}

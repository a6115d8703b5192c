using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale 
{
    /// <summary>
    /// 产品资料相关的，如结构体。这些结构体主要用于秤的执行命令。
    /// </summary>
    public struct TPLUrecord
    {
        //0x1E 字节	商品名称
        public string Name;

        //4 字节	商品类型  1. 称重商品  0. 非称重商品
        [MarshalAs(UnmanagedType.I4)]
        public int LFCode;

        //0x0E 字节	0. 秤内部码 3 位整数 + 8 位小数	  无
        //1. 条码 0-13 位数字
        public string Code;

        //4 字节	商品条码类型   0. 内部条码  1. EAN签码  2. UPC 码  3. 弹性条码
        [MarshalAs(UnmanagedType.I4)]
        public int BarCode;

        //4 字节	称重商品的单价值，以 0.01 为单位的固定点整数	一个称重商品的单价不能超过 655.35 元。
        [MarshalAs(UnmanagedType.I4)]
        public int UnitPrice;

        //4 字节	1 KG   2 LB 	 
        [MarshalAs(UnmanagedType.I4)]
        public int WeightUnit;

        //4 字节	商品部类、类型 值: 1~250	  NULL
        [MarshalAs(UnmanagedType.I4)]
        public int Deptment;

        //0 ~ 99.99Kg	以0.01为单位的固定点非整数类型；	为称重商品的皮重，称重桶的皮重，皮重输入范围为0.01Kg~99.99kg
        [MarshalAs(UnmanagedType.R8)]
        public double Tare;

        //4 字节	商品保质期。自定义范围 1-1000 天。
        [MarshalAs(UnmanagedType.I4)]
        public int ShlefTime;

        //4 字节	期包装类型   0.自定义  1.真空  2.袋装  3.塑料盒装
        [MarshalAs(UnmanagedType.I4)]
        public int PackageType;

        //8 字节	包装重量。包装重量只针对真空包装商品而言。
        [MarshalAs(UnmanagedType.R8)]
        public double PackageWeight;

        //4 字节	最大允许差值 
        [MarshalAs(UnmanagedType.I4)]
        public int Tolerance;

        //1 字节	备用信息 1	   1-4 预留给客户用
        [MarshalAs(UnmanagedType.I1)]
        public byte message1;

        //1字节	预留位     0
        [MarshalAs(UnmanagedType.I1)]
        public byte reserved;     //预留位

        //short	预留位     0
        [MarshalAs(UnmanagedType.I2)]
        public short reserved1;		 

        //1 字节	备用信息   预留位     0
        [MarshalAs(UnmanagedType.I1)]
        public byte message2;

        //1 字节	预留位     0
        [MarshalAs(UnmanagedType.I1)]
        public byte reserved2;		//预留位

        //1 字节	打印多联标签份数
        [MarshalAs(UnmanagedType.I1)]
        public byte MultiLabel;

        //1 字节	折扣
        [MarshalAs(UnmanagedType.I1)]
        public byte Rebate;

        //4 字节
        [MarshalAs(UnmanagedType.I4)]
        public int Account;
    }
}

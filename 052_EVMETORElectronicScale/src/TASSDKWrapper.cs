using System;
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    #region 结构与枚举

    /// <summary>
    /// 设备基本信息。 Device basic information.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TASSDKDeviceInfo
    {
        public uint ProtocolType; // 设备通讯协议类型。
        public uint Addr;         // 设备通讯地址。
        public uint Port;         // 设备通讯端口。
        /// <summary>
        /// Name is marshaled inline as exactly 16 bytes; the array must hold 16 elements when
        /// passed to native code, or marshaling fails.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Name;    // 设备名称。
        public uint ID;           // 设备编码。
        public uint Version;      // 设备版本。
        public byte Country;          // 设备国家代码。

        public byte DepartmentID;     // 当前部门。
        public byte KeyType;          // 按键类型。
        /// <summary>
        /// ulong and long are 8 bytes here regardless of platform, unlike native long on Windows.
        /// </summary>
        public ulong PrinterDot;        // 打印头行点数。
        public long PrnStartDate;      // 开始打印的日期。
        public uint LabelPage;        // 标签纸模式。
        public uint PrinterNo;           // 打印机型号
        public ushort PLUStorage;           // PLU存储
        public ushort HotKeyCount;          // 热键数量
        public ushort NutritionStorage;     // 营养成分存储
        public ushort DiscountStorage;      // 折扣信息
        public ushort Note1Storage;         // 附加信息1存储
        public ushort Note2Storage;         // 附加信息2存储
        public ushort Note3Storage;         // 附加信息3存储
        public ushort Note4Storage;         // 附加信息4存储

        /// <summary>
        /// Adjunct pads the record to the size the native side expects; its 177-byte length and the
        /// fields above must keep their order and types, since Sequential layout maps them by
        /// position.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 177)]
        public byte[] Adjunct;   // 补充字段。
    }

    /// <summary>
    /// 操作进度委托函数。
    /// Operation progress delegate function.
    /// </summary>
    /// <param name="nErrorCode">管理程序操作错误码，非0表示出错。</param>
    /// <param name="Index">当前操作索引。</param>
    /// <param name="Total">全部操作需要索引。</param>
    /// <param name="lpUserData">自定义指针，无需关注此参数。</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TASSDKOnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);
    #endregion

}

/*
 * Mirrors the scale's system parameter record as a struct laid out in sequence for unmanaged
 * marshalling. Most fields are 4-byte integers, and five fields are fixed-length byte arrays whose
 * SizeConst keeps the record's offsets. A default instance leaves those arrays null, so Initialize
 * allocates each one at its declared length. It has to run on the same struct variable that is
 * later marshalled, because calling it on a copy leaves the original's arrays unset.
 */
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 电子秤的系统参数结构体
    /// </summary>
    public struct ScaleDataFile
    {
        [MarshalAs(UnmanagedType.I4)]
        public int RecordNo;					//0  记录号，以2开头（硬件版本）。
        [MarshalAs(UnmanagedType.I4)]
        public int RecSize;						//04 记录块大小
        [MarshalAs(UnmanagedType.I4)]
        public int Dept;						//08 秤号     (1-250)
        [MarshalAs(UnmanagedType.I4)]
        public int Rct_Shop;					//0C 小票抬头选择
        [MarshalAs(UnmanagedType.I4)]
        public int Lbl_Shop;					//10 标签抬头选择
        [MarshalAs(UnmanagedType.I4)]
        public int Preset_Key;					//14 留缺热键号
        [MarshalAs(UnmanagedType.I4)]
        public int Scale_Code;					//18 电子秤编号
        [MarshalAs(UnmanagedType.I4)]
        public int I_Lbl_Format;				//1C 内部称量标签格式编号
        [MarshalAs(UnmanagedType.I4)]
        public int T_Lbl_Format;				//20 留皮键标签格式编号
        [MarshalAs(UnmanagedType.I4)]
        public int I_Bar_Barcode;				//24 内部条码格式ASCLL码
        [MarshalAs(UnmanagedType.I4)]
        public int I_Bar_R_Data;				//28 内部条码金额重量识别码
        [MarshalAs(UnmanagedType.I4)]
        public int I_Bar_R_Price_Data;			//2C 内部条码价格代码
        [MarshalAs(UnmanagedType.I4)]
        public int I_Bar_Flag;					//30 内部条码结束符
        [MarshalAs(UnmanagedType.I4)]
        public int T_Barcode;					//34 留皮键条码类型
        [MarshalAs(UnmanagedType.I4)]
        public int T_Bar_L_Data;				//38 留皮条码号码长度
        /// <summary>
        /// Fills exactly 4 bytes, from 0x3C to 0x40. Any array used here must keep that length so
        /// that T_Bar_Flag stays at offset 0x40.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] T_Bar_Fix_L_Data;			//3C 留皮条码固定代码
        [MarshalAs(UnmanagedType.I4)]
        public int T_Bar_Flag;					//40 留皮条码标识符
        [MarshalAs(UnmanagedType.I4)]
        public int T_Bar_R_Data;				//44 留皮条码重量代码
        [MarshalAs(UnmanagedType.I4)]
        public int T_Bar_Prt_Rct;				//48 打印小票格式
        [MarshalAs(UnmanagedType.I4)]
        public int Prt_Bar_F1;					//4C 条码中的标识符ON/OFF
        /// <summary>
        /// A 16-byte block, so 0x50 plus 16 puts Plu_Call_Low at 0x60.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Last_Act_Date;			//50 上次修改功能日期
        [MarshalAs(UnmanagedType.I4)]
        public int Plu_Call_Low;				//60 秤内存PLU起始编号 最小1
        [MarshalAs(UnmanagedType.I4)]
        public int Plu_Call_Upper;				//64 秤内存PLU最大编号 最大 10000
        [MarshalAs(UnmanagedType.I4)]
        public int Apc_Date;					//68 数据更新起始日期
        /// <summary>
        /// Two 12-byte arrays follow each other, 0x6C to 0x78 and 0x78 to 0x84, and
        /// Thermal_Hd_Usage_Ctr lands at 0x84.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Ethernet_Addr;			//6C 网络卡物理地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Ip_Addr;					//78 网络卡IP地址
        [MarshalAs(UnmanagedType.I4)]
        public int Thermal_Hd_Usage_Ctr;		//84 打印头最大打印字符数
        /// <summary>
        /// Four raw bytes, from 0x88 to 0x8C.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Version_Num_Main;			//88 电子秤系统软件版本
        [MarshalAs(UnmanagedType.I4)]
        public int Number_Plu;					//8C 秤内存PLU总数 (最大10000)
        [MarshalAs(UnmanagedType.I4)]
        public int Ram_Size;					//90 秤RAM容量大小 (KB)
        [MarshalAs(UnmanagedType.I4)]
        public int Preset_Group;				//94 留缺组号  0-999
        [MarshalAs(UnmanagedType.I4)]
        public int Rct_Sp;						//98 打印秤小票类型
        [MarshalAs(UnmanagedType.I4)]
        public int Program_Update_Chk;			//9C 程序更新准备bit0=程序更新bit1={bscl.bin文件更新
        [MarshalAs(UnmanagedType.I4)]
        public int Mainboard_Type;				//A0 主板类型0x0为DM3720	
        [MarshalAs(UnmanagedType.I4)]
        public int Plu_Remain;					//A4 秤内存剩余PLU个数
        [MarshalAs(UnmanagedType.I4)]
        public int Data_Update_Date;			//A8 数据更新日期
        /// <summary>
        /// This is the last field, at 0xAC, so the offsets give a record of 0xB0, or 176 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Data_Update_Time;			//AC 数据更新时间

        /// <summary>
        /// 初始化一些值
        /// </summary>
        public void Initialize()
        {
            // Each length matches the SizeConst of its field: 4, 16, 12, 12 and 4. This keeps the
            // marshalled arrays at their declared sizes.
            this.T_Bar_Fix_L_Data = new byte[4];
            this.Last_Act_Date = new byte[16];
            this.Ethernet_Addr = new byte[12];
            this.Ip_Addr = new byte[12];
            this.Version_Num_Main = new byte[4];
        }
    }

}

using System.Runtime.CompilerServices;

namespace EVMETOR.Balance
{
    /// <summary>
    /// Members have explicit codes with gaps, for example there is no 0x03, and the numbers, not
    /// the member order, identify each model, so existing values must not be changed or reused.
    /// </summary>
    public enum EvmetorBalanceType
    {
        /// <summary>
        /// 打印秤
        /// </summary>
        NONE = 0x00,
        /// <summary>
        /// 天禄T-Smart
        /// </summary>
        TLDISMART = 0x01,
        /// <summary>
        /// 大计串口秤
        /// </summary>
        DIGI5800 = 0x02,
        /// <summary>
        /// 中科英泰4计重.ACS计数设备
        /// </summary>
        ZKYT_ACS = 0x04,
        /// <summary>
        /// 毫道
        /// </summary>
        HD_I5 = 0x05,


        /// <summary>
        /// 优拓T-Smart (NSK-100/15T)100g间隔
        /// </summary>
        VTOP_15T = 0x06,

        /// <summary>
        /// 兆丰/电子秤通
        /// </summary>
        SDLPC = 0x07,


        /// <summary>
        /// 金亚TCS_1.5计重设备
        /// </summary>
        JY_TCS_15 = 0x08,

        /// <summary>
        /// 大捷称重
        /// </summary>
        DJ_TS4 = 0x09,


        YHPC = 0x0A,

        /// <summary>
        /// 思迪条码称重
        /// </summary>
        ST_I_PS = 0x0B,


        /// <summary>
        /// 上海联福称纸卷随机数模块
        /// </summary>
        LF_ACS_C2 = 0x0C,
        /// <summary>
        /// 台衡速派 pc-1.5
        /// </summary>
        TH_TL_L15_PC_15 = 0x0D,

        NewJY_TCS_15 = 0x0E,
        RDPC = 0x0F,
        DJ_TSX4 = 0x10,
        ZQPC = 0x11,


        /// <summary>
        /// 蓝牙串口秤打印机
        /// 双联PC100-100mW
        /// </summary>
        UANPC = 0x12,

        ADS_A = 0x13,
        DJ_TSX3 = 0x14,
        EH_150 = 0x15,
        BizRP1 = 0x16,
        HENDDING = 0x17,
        YJYPC = 0x18,
        PW680_W = 0x19,
        HX = 0x1A,
        RD_Y1 = 0x1B,
        LL = 0x1C,
        DJ_TS6 = 0x1D,
        BizRIK = 0x1E,
        HH_HR = 0x1F,
        EH_150S = 0x20,

        /// <summary>
        /// 睿德4.31+打印机AURORA-S1 USB+485
        /// </summary>
        SISSRD_AURORA_S1 = 0x21,
        EvmetorSD_W1600_PC = 0x22,
        YJYL1LJ = 0x23,
        EvmetorSD_W1900_PC = 0x24,
        Evmetor_SH_PC = 0x25,
        /// <summary>
        /// 心象 R系列
        /// </summary>
        BLS_Rsa1560 = 0x26,
        LP_7516 = 0x27,
        HD_1800A = 0x28,

        OSX_615 = 0x29
    }
}

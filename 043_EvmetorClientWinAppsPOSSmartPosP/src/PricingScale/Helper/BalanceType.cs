using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper
{
    /// <summary>
    /// Values are implicit and follow declaration order. Adding a scale anywhere but at the end
    /// shifts every stored value after it.
    /// </summary>
    public enum BalanceType
    {
        /// <summary>
        /// 无
        /// </summary>
        [System.ComponentModel.Description("无")]
        NONE = 0,
        /// <summary>
        /// DIGI-DS-788
        /// </summary>
        [System.ComponentModel.Description("DS-788 DIGI")]
        DS788DIGI,
        /// <summary>
        /// 设备400_PluDS781
        /// </summary>
        [System.ComponentModel.Description("DS-781")]
        DS781DIGI,
        /// <summary>
        /// 设备200_DIGI-5800
        /// </summary>
        [System.ComponentModel.Description("DIGI-5800收银称")]
        DIGI5800,
        /// <summary>
        /// 设备21_SmartBalanceAcsAa5a
        /// </summary>
        [System.ComponentModel.Description("大华15公斤计价秤")]
        ACSAa5a,
        /// <summary>
        /// 设备22_SmartBalanceAcsAa5a30
        /// </summary>
        [System.ComponentModel.Description("大华30公斤计价秤")]
        ACSAa5a30,
        /// <summary>
        /// 设备23_SmartBalanceAcsAbe15
        /// </summary>
        [System.ComponentModel.Description("大华ACS-15A-b")]
        ACS15Ab,
        /// <summary>
        /// 设备24_SmartBalanceAcsSy
        /// </summary>
        [System.ComponentModel.Description("托力多ACS-SY(VIVA)")]
        ACSSY,
        /// <summary>
        /// 设备27_SmartBalanceDbG100：DIBAL G100收银称
        /// </summary>
        [System.ComponentModel.Description("DIBAL G100收银称")]
        DIBALG100,
        /// <summary>
        /// 设备350_SmartBalanceDs1x
        /// </summary>
        [System.ComponentModel.Description("顶尖(DS1X)")]
        DS1X,
        /// <summary>
        /// 设备360_SmartBalanceDs2x
        /// </summary>
        [System.ComponentModel.Description("顶尖(DS2X)")]
        DS2X,
        /// <summary>
        /// 设备650_SmartBalanceEcoAsia
        /// </summary>
        [System.ComponentModel.Description("碧彩(ECO ASIA)计价秤(串口)")]
        ECOASIA,
        /// <summary>
        /// 设备33_SmartBalanceHbfh：鸿宝丰触摸秤
        /// </summary>
        [System.ComponentModel.Description("鸿宝丰触摸秤")]
        HBFH,
        /// <summary>
        /// 设备330_SmartBalanceOs2cx
        /// </summary>
        [System.ComponentModel.Description("顶尖(OS2CX)")]
        OS2CX,
        /// <summary>
        /// 设备540_SmartBalancePs1XD
        /// </summary>
        [System.ComponentModel.Description("顶尖(PS1XD)")]
        PS1XD,
        /// <summary>
        /// 设备550_SmartBalancePs1X
        /// </summary>
        [System.ComponentModel.Description("顶尖(PS1X)")]
        PS1X,
        /// <summary>
        /// 设备610_SmartBalanceTldiSmart
        /// </summary>
        [System.ComponentModel.Description("托利多ISMART")]
        TLDISMART,
        /// <summary>
        /// 设备2161_SmartBalanceAcsJj： 托力多ACS-JJ(VIVA)
        /// </summary>
        [System.ComponentModel.Description("托力多ACS-JJ(VIVA)")]
        ACSJJ,
        /// <summary>
        /// 设备31_SmartBalanceBiz：碧彩XC100
        /// </summary>
        [System.ComponentModel.Description("碧彩XC100")]
        BizerXC100,
        /// <summary>
        /// 设备1651_SmartBalanceJscAhw15d： 台衡JSC-AHW-15-D
        /// </summary>
        [System.ComponentModel.Description("台衡JSC-AHW-15-D")]
        JSCAHW15D,
        /// <summary>
        /// 设备1521_SmartBalanceAcsAtp15&SmartBalanceAtp15：台衡ACS-ATP-15
        /// </summary>
        [System.ComponentModel.Description("台衡ACS-ATP-15")]
        ACSATP15,
        /// <summary>
        /// 设备1931_SmartBalanceFoxIII：旷石台衡FoxIII
        /// </summary>
        [System.ComponentModel.Description("台衡FoxIII")]
        FoxIII,
        /// <summary>
        /// 设备1931_SmartBalanceTtl10bPc15：台衡TTL10B_PC15
        /// </summary>
        [System.ComponentModel.Description("台衡TTL10B_PC15")]
        TTL10B_PC15,
        /// <summary>
        /// 设备340_SmartBalanceTs4X：乐自源顶尖TS4X
        /// </summary>
        [System.ComponentModel.Description("顶尖（TS4X）")]
        TS4X,
        /// <summary>
        /// 设备1211_SmartBalanceTcs1530：建宇TCS-1530
        /// </summary>
        [System.ComponentModel.Description("建宇TCS-1530")]
        TCS_1530,
        /// <summary>
        /// 设备520_SmartBalanceSf15：巴斯特SF-15H
        /// </summary>
        [System.ComponentModel.Description("巴斯特SF-15H")]
        SF_15H,
        /// <summary>
        /// 设备1934_SmartBalanceAcsc2： 龙飞电子称
        /// </summary>
        [System.ComponentModel.Description("龙飞电子称")]
        LF_ACS_C2,
        /// <summary>
        /// 设备1661_SmartBalanceZsCom01
        /// </summary>
        [System.ComponentModel.Description("中崎ZS-COM01")]
        ZS_COM01,
        /// <summary>
        /// 设备330_SmartBalanceOs2x，台衡OS2X
        /// </summary>
        [System.ComponentModel.Description("顶尖(OS2X)")]
        OS2X,
        /// <summary>
        /// 中科英泰S373
        /// </summary>
        [System.ComponentModel.Description("中科英泰S373")]
        SISSZKYT_ACS373,
        无取重 = NONE
    }
}

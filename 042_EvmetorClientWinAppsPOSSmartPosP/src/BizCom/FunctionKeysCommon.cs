/*
 * Common function key actions; every member except None is tagged with SettingEnabled, which holds
 * a key text and a Chinese caption. Values run from 0 to 32 without gaps, written in mixed decimal
 * and hex literals.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

    public enum FunctionKeysCommon
    {
        None = 0,
        [SettingEnabled("INSERT", "开钱箱")]
        OpenCashBox = 1,
        /// <summary>
        /// F1 to F8 map in order to ProBill through DataUp (2 to 9), and F12 goes to LoginToWeb
        /// (10); no member here uses F9 to F11.
        /// </summary>
        [SettingEnabled("F1", "预结账单")]
        ProBill = 2,
        [SettingEnabled("F2", "退单")]
        ReturnOrder = 3,
        [SettingEnabled("F3", "打折改价/整单打折")]
        Discount = 4,
        [SettingEnabled("F4", "数据下传")]
        DataDown = 5,
        [SettingEnabled("F5", "口味")]
        Flavor = 6,
        [SettingEnabled("F6", "加料")]
        AddFood = 7,
        [SettingEnabled("F7", "赠送")]
        Give = 8,
        [SettingEnabled("F8", "数据上传")]
        DataUp = 9,
        [SettingEnabled("F12", "进入后台")]
        LoginToWeb = 10,
        [SettingEnabled("SCROLL", "锁屏")]
        LockScreen = 11,
        [SettingEnabled("ENTER", "结账")]
        Bill = 12,
        [SettingEnabled("+", "数量加")]
        NumberAdd = 13,
        [SettingEnabled("-", "数量减")]
        NumberSub = 14,
        [SettingEnabled("*", "修改数量")]
        NumberModify = 15,
        /// <summary>
        /// 0x10 is 16, and the DELETE caption covers both delete and clear desk.
        /// </summary>
        [SettingEnabled("DELETE", "删除或清桌")]
        Del = 0x10,
        /// <summary>
        /// ALT+1 to ALT+7 take 17 to 23 (0x11 to 0x17) and all carry payment captions; ALT+Oem,
        /// full cash payment, follows at 24.
        /// </summary>
        [SettingEnabled("ALT+1", "优惠券")]
        COU = 0x11,
        [SettingEnabled("ALT+2", "储值卡")]
        SAV = 0x12,
        [SettingEnabled("ALT+3", "积分付款")]
        SCO = 0x13,
        [SettingEnabled("ALT+4", "挂账卡")]
        GZK = 20,
        [SettingEnabled("ALT+5", "示例PAY")]
        SXP = 0x15,
        [SettingEnabled("ALT+6", "微信")]
        WX = 0x16,
        [SettingEnabled("ALT+7", "支付宝")]
        ZFB = 0x17,
        [SettingEnabled("ALT+Oem", "现金满付")]
        XJF = 0x18,
        /// <summary>
        /// CTRL+1 to CTRL+4 and CTRL+7 to CTRL+0 take 25 to 32, and no member here uses CTRL+5 or
        /// CTRL+6.
        /// </summary>
        [SettingEnabled("CTRL+1", "营业")]
        DESK = 0x19,
        [SettingEnabled("CTRL+2", "点单")]
        ORDER = 0x1a,
        [SettingEnabled("CTRL+3", "订单")]
        TAKEAWAY = 0x1b,
        [SettingEnabled("CTRL+4", "查交易")]
        TRADE = 0x1c,
        [SettingEnabled("CTRL+7", "会员")]
        Member = 0x1d,
        [SettingEnabled("CTRL+8", "报表")]
        Report = 30,
        [SettingEnabled("CTRL+9", "设置")]
        Setting = 0x1f,
        [SettingEnabled("CTRL+0", "更多")]
        More = 0x20
    }
}

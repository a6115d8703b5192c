namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    /// <summary>
    /// Values are not listed in order: MobilePos is 16, SelfOrder 17, DCB 18, PadPos 19,
    /// Candaodytgps 20, DGYD 22, WSX 30 to WSXDY 33, then MDYC 96, YD 97, YCDD 98 and Empty 99.
    /// </summary>
    public enum OrderFromType
    {
        [EnumRemark("未设置")]
        None = 0,
        [EnumRemark("扫码点餐")]
        Scan = 1,
        [EnumRemark("手机点餐")]
        App = 2,
        [EnumRemark("美团")]
        MeiTuan = 3,
        [EnumRemark("饿了么")]
        ELM = 4,
        [EnumRemark("营业")]
        Desk = 5,
        [EnumRemark("点单")]
        Fast = 6,
        /// <summary>
        /// Wct carries the same display text as Scan, so the text alone cannot tell the two apart.
        /// </summary>
        [EnumRemark("扫码点餐")]
        Wct = 7,
        [EnumRemark("平板点餐")]
        Tablet = 8,
        [EnumRemark("美团外卖-餐道")]
        CandaoMeituan = 9,
        [EnumRemark("饿了么外卖-餐道")]
        CandaoELE = 10,
        [EnumRemark("餐道H5")]
        CandaoH5 = 11,
        [EnumRemark("餐道Web")]
        CandaoWeb = 12,
        [EnumRemark("餐道")]
        Candao = 13,
        [EnumRemark("微外卖")]
        WTA = 14,
        [EnumRemark("美团点评-餐道")]
        CandaoMeituanDianPing = 15,
        [EnumRemark("移动POS")]
        MobilePos = 0x10,
        [EnumRemark("平板POS")]
        PadPos = 0x13,
        [EnumRemark("自助")]
        SelfOrder = 0x11,
        [EnumRemark("点菜宝")]
        DCB = 0x12,
        [EnumRemark("餐道抖音外卖")]
        Candaodytgps = 20,
        [EnumRemark("蛋糕预订")]
        DGYD = 0x16,
        [EnumRemark("示例外卖")]
        WSX = 30,
        [EnumRemark("美团外卖")]
        WSXMT = 0x1f,
        [EnumRemark("饿了么外卖")]
        WSXELM = 0x20,
        [EnumRemark("抖音外卖")]
        WSXDY = 0x21,
        [EnumRemark("预订单据")]
        YD = 0x61,
        [EnumRemark("异常订单")]
        YCDD = 0x62,
        [EnumRemark("门店异常")]
        MDYC = 0x60,
        [EnumRemark("空值")]
        Empty = 0x63,
        [EnumRemark("离线沽清")]
        OFFLINE_SELLOFF = 100,
        [EnumRemark("外卖自提")]
        外卖自提 = 101,
        [EnumRemark("外送")]
        DELIVERY = 102,
        [EnumRemark("外卖平台")]
        FOODPLATFROM = 103,
        [EnumRemark("外部POS")]
        EXoutPos = 104,
        [EnumRemark("外部扫码")]
        EXoutQrCode = 105,
        [EnumRemark("仅排队")]
        OnlyQueue = 106,
        [EnumRemark("预约")]
        BarberAppointment = 107,
        [EnumRemark("预订")]
        DeskSub = 108,
        [EnumRemark("美食精选")]
        FoodRafine = 109
    }
}

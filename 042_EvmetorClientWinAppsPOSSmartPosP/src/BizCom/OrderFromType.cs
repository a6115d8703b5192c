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
        FoodRafine = 109,
        WeChat = 110,
        WeChatTakeAway = 111,
        WeChatApplet = 112,
        Memeber = 113,
        SaleByCallScreen = 114,
        Takeout = 115,
        Feieryun = 116,
        Ele = 117,
        BaiduTakeOut = 118,
        OpenOrder = 119,
        Jddj = 120,
        Meituansg = 121,
        堂食自助 = 122,
        美团单 = 123,
        VIP点菜中 = 124,
        asyncOrderDate = 125,
        ToOrder = 126,
        MobileOrderTable = 127,
        RetailOrder = 128,
        TaobaoCanyinOrder = 129,
        MeituanOrderDate = 130,
        ElmOrderDate = 131,
        EvmetorMeituanOrderDate = 132,
        MobileAliToShop = 133,
        Meituan2 = 134,
        Eleme = 135,
        TakeawayTuanz = 136,
        Baidu = 137,
        Jdddsh = 138,
        Eleme_old = 139,
        Baidu_old = 140,
        Takeaway = 141,
        扫码点餐 = 142,
        手机订单 = 143,
        本地订单 = 144,
        微餐厅PC版 = 145,
        wwg = 146,
        公众号 = 147,
        MiniApp_Desk = 148,
        WeChatSmallStore = 149,
        WeChatScanOrder = 150,
        扫码智能点餐机 = 151,
        Wct4 = 152,
        MB = 153,
        POS = 154,
        Mobile = 155,
        ConsignmentSale = 156,
        Meituan_Excel = 157,
        MTWM_Print = 158,
        BDWM_Print = 159,
        EBWM_Print = 160,
        DYWM_Print = 161,
        ELM_Excel = 162,
        MeiTuanV3 = 163,
        BaiDu = Baidu,
        EleMe = Eleme,
        Legend = 166,
        TaoBao = 167,
        Manual = 168,
        Package = 169,
        SelfService = 170,
        Pad = 171,
        WebTotalCashiers = 172,
        TableEating = 173,
        PickUpByWay = 174,
        DigitalMenu = 175,
        CandaoCateringALL = 176,
        CandaoCateringELM = 177,
        CandaoCateringMeiTuan = 178,
        CandaoCateringMeiTuanCPS = 179,
        CandaoCateringELMCPS = 180,
        CandaoCateringELMdjx = 181,
        PickUpBy0YCDD = 182,
        PickUpBySYS = 183,
        TransForTakeOut = 184,
        PickupByBK = 185,
        PickupByFNGD = 186,
        PickupByMS = 187,
        ScanOrder = 188,
        OffLine = 189,
        PreOrder = 190,
        设置折扣 = 191,
        拷贝订单 = 192,
        赠菜 = 193,
        充值 = 194,
        自助最低消费 = 195,
        自助会员储值 = 196,
        自助会员消费 = 197,
        自助会员充值 = 198,
        企业企业充值 = 199,
        企业挂帐 = 200,
        企业往来帐挂帐 = 201,
        预定金 = 202,
        ShopPos = 203,
        Cantianer = 204,
        CantianerEleme = 205,
        CantianerH5 = 206,
        CantianerMeituan = 207,
        CantianerMeituanDianPing = 208,
        CantianerWeb = 209,
        Weican = 210,
        MeituanAPI = 211,
        ElemeAPI = 212,
        DouyinAPI = 213,
        Unknow = 214,
        MeituanPickupWaiMaiJi = 215,
        ScanCodeOrder = 216,
        WebOrder = 217,
        EleWaiMaiJi = 218,
        MeituanWaiMaiJi = 219,
        DouYinGroupBuyPurchase = 220,
        BookingWaiMaiJi = 221,
        MEITUAN_LMSIS = 222,
        ELM_LMSIS = 223,
        WTA_LMSIS = 224,
        ELCandaoMeituanM = 225,
        DemoMeituan = 226,
        BeibeiMeituan = 227,
        FurongMeituan = 228,
        BigCandaoMeituan = 229,
        D_TAWAY_LMES_CS = 230,
        WM_TAWAY_LMES_CS = 231,
        En_TAWAY_LMES_CS = 232,
        OTHERS_NA = 233,
        思迅美团 = 234,
        思迅饿了么 = 235,
        思迅抖音 = 236,
        其他普通订单 = 237,
        H5订单 = 238,
        Web订单 = 239,
        其他称量流程 = 240,
        微餐厅 = 241,
        SFA = 242,
        小程序点餐 = 243,
        CommonPos = 244,
        PcSale = 245,
        餐台 = 246,
        iPadCalledNumber = 247,
        WeiZhoneOrder = 248,
        MeetingOrder = 249,
        Qrcode = 250,
        售完退单 = 251,
        标签取单 = 252,
        次卡订 = 253,
        WctTakeOrderApp = 254,
        Face = 255,
        FastFood = 256,
        MicroRestaurant = 257,
        JD = 258,
        PhoneOrder = 259,
        KioskOrder = 260,
        CashierSideKiosk = 261,
        Bitem = 262,
        MiniProgram = 263,
        SelfPickup = 264,
        Simple = 265,
        ReverseCheckout = 266,
        VIP855 = 267,
        HandEatWithoutDesk = 268,
        AI = 269,
        Cysatec2Send = 270,
        WctSale = 271,
        Card = 272,
        CardRDcp = 273,
        Rtb = 274,
        RDcp = 275,
        Deliver = 276,
        CardOffApp = 277,
        门店 = Desk,
        开台 = 餐台,
        移动开台 = MobileOrderTable,
        移动点单 = MobilePos,
        WCT = Wct,
        FastShop = Fast,
        美团 = MeiTuan,
        饿了么 = ELM,
    }
}

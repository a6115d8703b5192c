namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    /// <summary>
    /// Values are single bits, so several platforms combine with |. For example, ele | meituan is 1
    /// + 2 = 3. none is 0.
    /// </summary>
    public enum TakeawayType
    {
        none = 0,
        ele = 1,
        meituan = 2,
        candaomeituan = 4,
        WWM = 8,
        WSXMT = 16,
        WSXELM = 32,
        WSXMTC = 64,
        WSXDY = 128,
        Wsx = 256,
        Qz = 512,
        Candao = 513,
        teambuy = 514,
        superGroup = 515,
        MTWM = 516,
        BDWM = 517,
        EBWM = 518,
        DYWM = 519,
        Dada = 520,
        FengNiao = 521,
        MaShangSong = 522,
        FluxSoft = 523,
        Traditional = 524,
        SX_MT = 525,
        EL = 526,
        DY = 527,
        MT = 528,
        MT_PT = 529,
        思迅外卖 = 530,
        微餐厅 = 531,
        马上订餐 = 532,
    }

    /// <summary>
    /// Closed is 0, so an unset field reads as closed.
    /// </summary>
    public enum TakeawayStatusEnum
    {
        Closed = 0,
        Opened = 1
    }

    /// <summary>
    /// Values 0 to 4 run in delivery order from waiting to delivered. Cancel and exception come
    /// after them.
    /// </summary>
    public enum EleShippingStatus
    {
        WaitDistribute = 0,
        WaitDistributeDeliveryman = 1,
        DistributeDeliveryman = 2,
        Delivering = 3,
        Delivered = 4,
        Cancel = 5,
        exception = 6
    }
    public enum EleShippingType
    {
        Self = 0,
        Platform = 1,
        Zb = 2
    }
    /// <summary>
    /// Values 0 to 5 are explicit. New is 0 and so the default.
    /// </summary>
    public enum EleOrderStatus
    {
        New = 0,
        Commited = 1,
        Delivering = 2,
        Delivered = 3,
        Cancel = 4,
        Refunding = 5,
        UnConfirm = 6,
        Confirm = 7,
        待确认 = 8,
        配送中 = 9,
    }
    public enum EleItemType
    {
        normal = 0,
        extra = 1,
        discount = 2,
        combo = 3
    }
    /// <summary>
    /// NoRefund is 0, so an unset field reads as no refund.
    /// </summary>
    public enum EleRefundStatus
    {
        NoRefund = 0,
        Apply = 1,
        Reject = 2,
        Aggree = 3
    }
    /// <summary>
    /// 美团订单退款状态
    /// </summary>
    public enum MeituanOrderRefundStatus
    {
        /// <summary>
        /// Normal is 0, so an unset field reads as Normal.
        /// </summary>
        Normal = 0,
        Apply = 1,
        Continue = 2
    }
    /// <summary>
    /// 美团物流状态
    /// </summary>
    public enum MeituanLogisticsStatus
    {
        /// <summary>
        /// UnConfirm is declared first, but WaitDeliver, 0, is the lowest value. Comparisons and
        /// Enum.GetValues follow the numbers, not the declaration order.
        /// </summary>
        UnConfirm = 5,
        WaitDeliver = 0,
        ConfirmDeliver = 10,
        Delivering = 20,
        Delivered = 40,
        CancelDelivery = 100
    }
    /// <summary>
    /// Values skip 5 and 7 and jump to 99 to 101. Casting an unlisted number to this enum does not
    /// throw, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum MeituanOrderStatus
    {
        /// <summary>
        /// 用户提交订单
        /// </summary>
        Submit=1,
        /// <summary>
        /// 接收未确认
        /// </summary>
        Unconfirmed=2,
        /// <summary>
        /// 顾客付款（货到付款时的除外）
        /// </summary>
        Received=3,
        /// <summary>
        /// 客户已确认
        /// </summary>
        Confirmed=4,
        /// <summary>
        /// 派送中
        /// </summary>
        Delivering=6,
        /// <summary>
        /// 配送成功
        /// </summary>
        Delivered=8,
        /// <summary>
        /// 订单取消
        /// </summary>
        Cancel=9,
        /// <summary>
        /// 退款完成
        /// </summary>
        Unfinished=99,
        /// <summary>
        /// 退货/投诉
        /// </summary>
        WaitRefund=100,
        /// <summary>
        /// 已出餐 即订单结束
        /// </summary>
        Finish=101,
        刚创建 = 102,
        已确认 = 103,
        已完成 = 104,
        市场配送中 = 105,
        已配送 = 106,
        订单已由系统取消 = 107,
        用户取消 = 108,
        商家取消 = 109,
        拣货完成 = 110,
        退款成功 = 111,
        已锁定 = 112,
        指定延迟配送 = 113,
    }
    /// <summary>
    /// 美团物流配送类型
    /// </summary>
    public enum MeituanLogisticsCodeType
    {
        /// <summary>
        /// 商家自配
        /// </summary>
        SelfDistribution=0,
        /// <summary>
        /// 到店取货
        /// </summary>
        QuHuo=2,
        /// <summary>
        /// 达达（众包物流）快速达 选择达达配送下单后，查看订单详情时，该外部发货方式显示为“快速达”；
        /// </summary>
        Dada=16,
        /// <summary>
        /// 聚合（含聚合、码牛、闪送等三方）
        /// </summary>
        EDistribution=33,
        /// <summary>
        /// （美团专送）海外商家定向接入物流 精准送时效的情况下选择，点外卖给朋友的订单一般选择的是（以此类推，具体以实际为准）
        /// </summary>
        SpecialDeliveryForJion=1001,
        /// <summary>
        /// （美团专送）海外商家自主接入物流 
        /// </summary>
        SpecialDeliveryForSelf=1002,
        /// <summary>
        /// （美团专送）国内商家定向接入物流；确认送达后，可以在配送详情看到美团众包配送员
        /// 商家可以实时的在订单详情查看配送轨迹，但是在配送完成前无法查看配送员信息；
        /// </summary>
        SpecialDeliveryForCrowdSourcing=1003,
        /// <summary>
        ///（美团专送）国内商家定向接入物流、并在配送详情页的配送员信息，呈现专送配送员联系方式信息；
        /// </summary>
        SpecialDeliveryForCity=1004,
        /// <summary>
        /// 招牌配送
        /// </summary>
        JiaoMa=2001,
        /// <summary>
        /// 速派配送
        /// </summary>
        KuaiSong=2002
    }

    /// <summary>
    /// 美团饿了么配送类型
    /// </summary>
    public enum MeituanZbFeeStatus
    {
        /// <summary>
        /// No member is 0 or 4, so an unset field matches none of them.
        /// </summary>
        FeeChanged=1,
        Error=2,
        NonEnoughFee=3,
        Delivering=5,
    }

    /// <summary>
    /// 美团支付类型
    /// </summary>
    public enum MeituanPayType
    {
        /// <summary>
        /// 货到付款
        /// </summary>
        CashOnDelivery=1,
        /// <summary>
        /// 已支付
        /// </summary>
        PayOnline=2,
        余额 = 6,
        在线付款 = 7,
    }

    /// <summary>
    /// Codes group by hundreds, from 1xx to 5xx. None is 0.
    /// </summary>
    public enum TakeawayCancelReason
    {
        None = 0,
        ReceiveOvertime = 101,
        AddressError = 102,
        SellOut = 103,
        RepeatOrder = 104,
        UnContactCustomer = 105,
        Busyness = 106,
        DispatchLose = 107,
        Close = 108,
        BadDish = 109,
        CustomerCancel = 201,
        Testing = 202,
        PayOverTime = 203,
        ErrorOrder = 204,
        DispatchDelay = 301,
        DispatchError = 302,
        SystemError = 401,
        Debug = 402,
        PlatformCancel = 403,
        OtherReason = 501,
        OrderByUser = 502,
        BusyRefuse = 503,
        已无法接单 = 504,
    }

    /// <summary>
    /// Same names and numbers as TakeawayCancelReason, so a cast by number between the two keeps
    /// the member.
    /// </summary>
    public enum TakeawayCandaoCancelReason
    {
        None = 0,
        ReceiveOvertime = 101,
        AddressError = 102,
        SellOut = 103,
        RepeatOrder = 104,
        UnContactCustomer = 105,
        Busyness = 106,
        DispatchLose = 107,
        Close = 108,
        BadDish = 109,
        CustomerCancel = 201,
        Testing = 202,
        PayOverTime = 203,
        ErrorOrder = 204,
        DispatchDelay = 301,
        DispatchError = 302,
        SystemError = 401,
        Debug = 402,
        PlatformCancel = 403,
        OtherReason = 501
    }

    /// <summary>
    /// 外卖推送订单类型
    /// </summary>
    public enum TakeawaPushOrderType
    {
        /// <summary>
        /// Starts at 1, so 0 matches no push type.
        /// </summary>
        AddOrder=1,
        UpdateOrderStatus=2,
        UpdateRefundStatus=3,
        UpdateDeliveryStatus=4,
        Create = AddOrder,
        推送订单 = AddOrder,
        Status = UpdateOrderStatus,
        订单状态改变 = UpdateOrderStatus,
        Refund = UpdateRefundStatus,
        退款状态改变 = UpdateRefundStatus,
        电召骑手状态 = UpdateDeliveryStatus,
        Cancel = 5,
    }
   

    /// <summary>
    /// Declaration order is not value order. SxFinish, 8, follows SxCancel, 9; Cancel is -1 and
    /// Finish is 100. A greater number does not mean a later stage.
    /// </summary>
    public enum TakeawayOrderStatus
    {
        /// <summary>
        /// None is 0, the value of an unset field.
        /// </summary>
        None = 0,
        /// <summary>
        /// 未支付
        /// </summary>
        UnPay = 1,
        /// <summary>
        /// 已确认
        /// </summary>
        SxComfirm = 4,
        /// <summary>
        /// 已取消
        /// </summary>
        SxCancel = 9,
        /// <summary>
        /// 已完成
        /// </summary>
        SxFinish = 8,
        /// <summary>
        /// 已配送
        /// </summary>
        SxDispatch = 6,
        /// <summary>
        /// 等待接受
        /// </summary>
        UnReceive = 7,
        /// <summary>
        /// 已接受
        /// </summary>
        Received = 10,
        /// <summary>
        /// 等待制作
        /// </summary>
        PreCooking = 12,
        /// <summary>
        /// 配送中
        /// </summary>
        Dispatching = 14,
        /// <summary>
        /// 用餐中
        /// </summary>
        Eating = 16,
        /// <summary>
        /// 等待自取
        /// </summary>
        UnTake = 18,
        /// <summary>
        /// 取餐超时
        /// </summary>
        TakeOverTime = 20,
        /// <summary>
        /// 已完成
        /// </summary>
        Finish = 100,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancel = -1,
        /// <summary>
        /// 已出餐
        /// </summary>
        PreCooked = 21,
        /// <summary>
        /// 申请退单
        /// </summary>
        Refunding=22,
        /// <summary>
        /// Delete, 99, has no counterpart in TakeawayCandaoOrderStatus.
        /// </summary>
        Delete=99,
        /// <summary>
        /// 自动退款取消
        /// </summary>
        AutoRefundCancel = 101,
        Finished = 102,
        StoreAccepted = 103,
        RawOrder = 104,
        Confirm = 105,
        Delivering = 106,
        Delivered = 107,
        UnConfirm = 108,
        Canceling = 109,
        已确认订单 = 110,
        出餐完成 = 111,
        立即备餐 = 112,
        备餐完成 = 113,
        订单已完成 = 114,
        已完成 = 115,
        完成 = 116,
        部分退款 = 117,
        退单 = 118,
        已提交未付款 = 119,
        已收货 = 120,
        未知状态 = 121,
        已取消 = 122,
        未知 = 123,
        Complated = 124,
        Refunded = 125,
        Pending = 126,
        Accepted = 127,
        Waiting = 128,
        RefundCanceling = 129,
        // 已支付的订单等待商家接单(UnReceive)
        Paid = UnReceive,
        支付成功 = UnReceive,
        待确认 = UnConfirm,
        已接单 = Received,
        配送中 = Delivering,
        已投递 = Delivered,
        订单完成 = Finish,
        Completed = Finish,
        退款中 = Refunding,
        已到店 = 130,
        继续处理 = 131,
        订单异常 = 132,
        无效订单 = 133,
        JustSend = 134,
        FailedToSend = 135,
        Customize = 136,
    }

    /// <summary>
    /// Every member here has the same number as in TakeawayOrderStatus. SxComfirm, SxDispatch,
    /// SxFinish, SxCancel, Refunding and Delete exist only there, and casting them here gives an
    /// undefined value.
    /// </summary>
    public enum TakeawayCandaoOrderStatus
    {
        None = 0,
        /// <summary>
        /// 未支付
        /// </summary>
        UnPay = 1,
        /// <summary>
        /// 等待接受
        /// </summary>
        UnReceive = 7,
        /// <summary>
        /// 已接受
        /// </summary>
        Received = 10,
        /// <summary>
        /// 等待制作
        /// </summary>
        PreCooking = 12,
        /// <summary>
        /// 配送中
        /// </summary>
        Dispatching = 14,
        /// <summary>
        /// 用餐中
        /// </summary>
        Eating = 16,
        /// <summary>
        /// 等待自取
        /// </summary>
        UnTake = 18,
        /// <summary>
        /// 取餐超时
        /// </summary>
        TakeOverTime = 20,
        /// <summary>
        /// 已完成
        /// </summary>
        Finish = 100,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancel = -1,
        /// <summary>
        /// 已出餐
        /// </summary>
        PreCooked = 21,
        UserPayed = 101,
        DistributeCreated = 102,
        StoreAccepted = 103,
        DistributeInterrupt = 104,
        ThirdDistributeAccepted = 105,
        DriverArrivedAtStore = 106,
        StoreMealFinished = 107,
        DriverFetchedGoods = 108,
        DriverPickOrder = 109,
        Finished = 110,
        异常订单 = 111,
        未知 = 112,
        待确认 = 113,
        成交 = 114,
        已取消未生成单 = 115,
        退款中 = 116,
        退款完成 = 117,
        拒绝退款 = 118,
    }

    /// <summary>
    /// None is 0. Values 1 to 6 match TakeawayCandaoOrderType by number.
    /// </summary>
    public enum TakeawayOrderType
    {
        None = 0,
        /// <summary>
        /// 送外卖
        /// </summary>
        TakeOut = 1,
        /// <summary>
        /// 到店自取
        /// </summary>
        SelfTake = 2,
        /// <summary>
        /// 等位
        /// </summary>
        TableFood = 3,
        /// <summary>
        /// 预约配送
        /// </summary>
        PreTakeOut = 4,
        /// <summary>
        /// 零售
        /// </summary>
        NewRetail = 5,
        /// <summary>
        /// 打包
        /// </summary>
        Package = 6,
        Send = 7,
        Pickup = 8,
        SelfDelivery = 9,
        外卖配送 = 10,
        外卖自提 = 11,
        非外卖订单 = 12,
        店铺取件订单_美团 = 13,
        饿了么合规订单 = 14,
        店铺自提订单_美团 = 15,
        外带订单_印度 = 16,
        Waimai = 17,
        Eatin = 18,
    }

    /// <summary>
    /// There is no None member, so 0 matches no order type here, unlike TakeawayOrderType.
    /// </summary>
    public enum TakeawayCandaoOrderType
    {
        /// <summary>
        /// 送外卖
        /// </summary>
        TakeOut = 1,
        /// <summary>
        /// 到店自取
        /// </summary>
        SelfTake = 2,
        /// <summary>
        /// 等位
        /// </summary>
        TableFood = 3,
        /// <summary>
        /// 预约配送
        /// </summary>
        PreTakeOut = 4,
        /// <summary>
        /// 零售
        /// </summary>
        NewRetail = 5,
        /// <summary>
        /// 打包
        /// </summary>
        Package = 6
    }

    /// <summary>
    /// Same names and numbers, 0 to 28, as TakeawayCandaoServiceType, so casting between the two
    /// keeps the member.
    /// </summary>
    public enum TakeawayServiceType
    {
        None = 0,
        ele = 1,
        mt = 2,
        elestar = 3,
        dwb = 4,
        jddj = 5,
        linqu = 6,
        daojia = 7,
        youzan = 8,
        mtdp = 9,
        kb = 10,
        eb = 11,
        mtts = 12,
        tmall = 13,
        didi = 14,
        zhct = 15,
        mtls = 16,
        hema = 17,
        aomi = 18,
        sherpa = 19,
        tmallcs = 20,
        delivery = 21,
        pos = 22,
        crm = 23,
        pay = 24,
        receipt = 25,
        print = 26,
        im = 27,
        mttg = 28
    }

    public enum TakeawayCandaoServiceType
    {
        None = 0,
        ele = 1,
        mt = 2,
        elestar = 3,
        dwb = 4,
        jddj = 5,
        linqu = 6,
        daojia = 7,
        youzan = 8,
        mtdp = 9,
        kb = 10,
        eb = 11,
        mtts = 12,
        tmall = 13,
        didi = 14,
        zhct = 15,
        mtls = 16,
        hema = 17,
        aomi = 18,
        sherpa = 19,
        tmallcs = 20,
        delivery = 21,
        pos = 22,
        crm = 23,
        pay = 24,
        receipt = 25,
        print = 26,
        im = 27,
        mttg = 28
    }

    /// <summary>
    /// From h5 on, each name is 2 lower than in TakeawayFromType. For example, ele is 5 here and 7
    /// there, and a plain cast of 5 lands on candaoapp there.
    /// </summary>
    public enum TakeawayCandaoFromType
    {
        None = 0,
        h5 = 1,
        web = 2,
        candaoapp = 3,
        callcenter = 4,
        ele = 5,
        mt = 6,
        elestar = 7,
        dwb = 8,
        jddj = 9,
        linqu = 10,
        daojia = 11,
        youzan = 12,
        mtdp = 13,
        kb = 14,
        eb = 15,
        mtts = 16,
        tmall = 17,
        didi = 18,
        zhct = 19,
        mtls = 20,
        hema = 21,
        sherpa = 22,
        tmallcs = 23,
        sfyz = 24,
        jshs = 25,
        xiucan = 26,
        seito = 27,
        ncr = 28,
        jian24 = 29,
        yitunnel = 30,
        weixinxcx = 31,
        zfbxcx = 32,
        pos = 33,
        kiosk = 34,
        cabinet = 35,
        yiding = 36,
        wkr = 37,
        zjxz = 38,
        eatforcharity = 39,
        yantong = 40
    }

    /// <summary>
    /// pc, mobileapp and flatapp take 0 to 2, pushing every later name up by 2 against
    /// TakeawayCandaoFromType. yantong is 40 there and 42 here.
    /// </summary>
    public enum TakeawayFromType
    {
        pc = 0,
        mobileapp = 1,
        flatapp = 2,
        h5 = 3,
        web = 4,
        candaoapp = 5,
        callcenter = 6,
        ele = 7,
        mt = 8,
        elestar = 9,
        dwb = 10,
        jddj = 11,
        linqu = 12,
        daojia = 13,
        youzan = 14,
        mtdp = 15,
        kb = 16,
        eb = 17,
        mtts = 18,
        tmall = 19,
        didi = 20,
        zhct = 21,
        mtls = 22,
        hema = 23,
        sherpa = 24,
        tmallcs = 25,
        sfyz = 26,
        jshs = 27,
        xiucan = 28,
        seito = 29,
        ncr = 30,
        jian24 = 31,
        yitunnel = 32,
        weixinxcx = 33,
        zfbxcx = 34,
        pos = 35,
        kiosk = 36,
        cabinet = 37,
        yiding = 38,
        wkr = 39,
        zjxz = 40,
        eatforcharity = 41,
        yantong = 42
    }

    /// <summary>
    /// Numbering skips 5 to 11, 14 and 26 to 29. Unlisted numbers cast without error but match no
    /// member.
    /// </summary>
    public enum TakeawayCandaoOfflinePayType
    {
        None = 0,
        /// <summary>
        /// 现金
        /// </summary>
        Cash = 1,
        /// <summary>
        /// 刷卡
        /// </summary>
        Card = 2,
        /// <summary>
        /// 支票支付接口
        /// </summary>
        ZP = 3,
        /// <summary>
        /// 现金券
        /// </summary>
        CashCoupon = 4,
        /// <summary>
        /// 平安好车主支付接口, 返回其他支付参数
        /// </summary>
        PingAn = 12,
        /// <summary>
        /// 联通支付
        /// </summary>
        Unified = 13,
        /// <summary>
        /// 微信线下支付，微信第一次对接，需要审核权限
        /// </summary>
        WXoffline = 15,
        /// <summary>
        /// 支付宝线下支付，支付宝第一次对接，需要审核权限
        /// </summary>
        ZFBoffline = 16,
        /// <summary>
        /// 刷卡VISA
        /// </summary>
        VISA = 17,
        /// <summary>
        /// 刷卡MASTER
        /// </summary>
        MASTER = 18,
        /// <summary>
        /// 刷卡AE
        /// </summary>
        AECard = 19,
        /// <summary>
        /// 扫码苹果支付和三星支付
        /// </summary>
        SMT = 20,
        /// <summary>
        /// 掌上生活会员支付接口
        /// </summary>
        ZWSMemberPay = 21,
        /// <summary>
        /// 回家支付接口
        /// </summary>
        ComeHomePay = 22,
        /// <summary>
        /// 0元购线下支付渠道
        /// </summary>
        MCWPay = 23,
        /// <summary>
        /// 小秘书，联拓hpos机小秘书支付通道
        /// </summary>
        SmallSecretary = 24,
        /// <summary>
        /// 悟空付
        /// </summary>
        WeWork = 25,
        /// <summary>
        /// 储值
        /// </summary>
        Saving = 30,
        /// <summary>
        /// 挂账 
        /// </summary>
        WZ = 31
    }

    /// <summary>
    /// Numbering skips 8 to 10 and 12 to 13.
    /// </summary>
    public enum TakeawayCandaoOnlinePayType
    {
        None = 0,
        /// <summary>
        /// 支付宝在线支付
        /// </summary>
        ZFB = 1,
        /// <summary>
        /// 微信在线支付
        /// </summary>
        WX = 2,
        /// <summary>
        /// 送礼卡在线支付
        /// </summary>
        GiftCard = 3,
        /// <summary>
        /// 送礼卡在线支付
        /// </summary>
        MemberSaving = 4,
        /// <summary>
        /// 储值卡在线支付
        /// </summary>
        CashCard = 5,
        /// <summary>
        /// 银联在线支付
        /// </summary>
        UnionPay = 6,
        /// <summary>
        /// 优惠券在线支付
        /// </summary>
        Coupon = 7,
        /// <summary>
        /// 收红包在线支付
        /// </summary>
        CashPackage = 11,
        /// <summary>
        /// 在线支付
        /// </summary>
        ZBSaving = 14,
        /// <summary>
        /// 口碑在线支付
        /// </summary>
        KouBei = 15,
        /// <summary>
        /// 易百优惠券
        /// </summary>
        YiBaiCoupon = 16,
        /// <summary>
        /// 美团团购券
        /// </summary>
        MeiTuanGroupBuying = 17
    }

    public enum TakeawayCandaoOrderRefundStatus
    {
        /// <summary>
        /// 未申请
        /// </summary>
        None = 0,
        /// <summary>
        /// 用户申请
        /// </summary>
        UserRequest = 1,
        /// <summary>
        /// 用户申请取消
        /// </summary>
        UserCalelRequest = 2,
        /// <summary>
        /// 商家同意退款，经过客服介入后，商家同意退款
        /// </summary>
        Agree = 3,
        /// <summary>
        /// 商家拒绝退款，客服介入后，维持原判，依然拒绝退款
        /// </summary>
        Reject = 4,
        /// <summary>
        /// 退款成功，客服介入后，判定用户胜诉，退款成功
        /// </summary>
        Success = 5,
        /// <summary>
        /// 退款失败，客服介入后，判定用户败诉，退款失败
        /// </summary>
        Fail = 6,
        /// <summary>
        /// 申请客服介入，用户等待客服介入
        /// </summary>
        UserRequestArbitratet = 7,
        /// <summary>
        /// 商家超时自动同意退款
        /// </summary>
        SystemAutoAgree = 10,
        wait = 11,
        REFUSED = 12,
        已同意退款 = 13,
    }

    /// <summary>
    /// Values 0 to 7 and 10 carry the same numbers as in TakeawayCandaoOrderRefundStatus. Values 11
    /// to 14 exist only here.
    /// </summary>
    public enum TakeawayOrderRefundStatus
    {
        /// <summary>
        /// 未申请
        /// </summary>
        None = 0,
        /// <summary>
        /// 用户申请退款
        /// </summary>
        UserRequest = 1,
        /// <summary>
        /// 用户申请取消退款
        /// </summary>
        UserCalelRequest = 2,
        /// <summary>
        /// 商家同意退款
        /// </summary>
        Agree = 3,
        /// <summary>
        /// 商家拒绝退款
        /// </summary>
        Reject = 4,
        /// <summary>
        /// 退款成功
        /// </summary>
        Success = 5,
        /// <summary>
        /// 退款失败
        /// </summary>
        Fail = 6,
        /// <summary>
        /// 申请客服介入
        /// </summary>
        UserRequestArbitratet = 7,
        /// <summary>
        /// 商家超时自动同意退款
        /// </summary>
        SystemAutoAgree = 10,
        /// <summary>
        /// 客服介入结果
        /// </summary>
        CustomerServiceReject = 11,
        CustomerServiceAgree = 12,
        SystemAutoAgreeFor3H = 13,
        /// <summary>
        /// 用户申请取消
        /// </summary>
        UserCalelAppeal = 14,
        Refunded = 15,
        Cancel = 16,
        Non = 17,
        UnRefunded = 18,
        Returning = 19,
        RefuseReturn = 20,
        AgreeReturn = 21,
        DeliveryComplete = 22,
        同意退款 = 23,
        拒绝退款 = 24,
        无 = 25,
        发起退款申请 = 26,
        超时未确认订单 = 27,
        已退款 = 28,
        同意退款成功 = 29,
        驳回商家退款申请 = 30,
        强制退款 = 31,
        退款审核中 = UserRequest,
        用户撤销退款申请 = UserCalelRequest,
        拒绝退款申请 = Reject,
        已完成 = Success,
        退款审核 = 32,
        已处理 = 33,
        平台代商家同意退款 = 34,
        拒单商家同意退款 = 35,
    }

    /// <summary>
    /// Same values, 0 to 3, as TakeawayCandaoPayType. None is 0.
    /// </summary>
    public enum TakeawayPayType
    {
        None = 0,
        /// <summary>
        /// 线下支付
        /// </summary>
        OffLine = 1,
        /// <summary>
        /// 在线支付
        /// </summary>
        OnLine = 2,
        /// <summary>
        /// 录入支付
        /// </summary>
        Input = 3
    }

    public enum TakeawayCandaoPayType
    {
        None = 0,
        /// <summary>
        /// 线下支付
        /// </summary>
        OffLine = 1,
        /// <summary>
        /// 在线支付
        /// </summary>
        OnLine = 2,
        /// <summary>
        /// 录入支付
        /// </summary>
        Input = 3
    }

    /// <summary>
    /// The negative values, -1 to -7, are the documented failure and timeout states.
    /// DispatchErrorOperateFinish, 22, is documented as a final state. Declaration order does not
    /// follow the numbers.
    /// </summary>
    public enum TakeawayCandaoDriverStatus
    {
        None = 0,
        UnPush = 1,
        UnReceive = 2,
        Received = 5,
        InShop = 6,
        Dispatching = 7,
        Dispatched = 10,
        Cancel = 15,
        ShopConfirm = 21,
        /// <summary>
        /// 发起配送操作失败（オ商家操作发起或修改配送人员时的操作失败原因）
        /// </summary>
        DispatchErrorOperateFail = -7,
        /// <summary>
        /// 发起配送操作失败结束（商家操作发起或修改配送人员时的操作失败原因 , 配送终态 , 配送结束）
        /// </summary>
        DispatchErrorOperateFinish = 22,
        /// <summary>
        /// 呼叫配送异常 ( 非操作失败原因，是接口其他异常 )
        /// </summary>
        CallFail = -1,
        /// <summary>
        /// 发起配送失败, 
        /// </summary>
        DispatchError = -2,
        /// <summary>
        /// 取消配送异常
        /// </summary>
        CancleError = -3,
        /// <summary>
        /// 配送方无法配送
        /// </summary>
        UnTransfer = 4,
        /// <summary>
        /// 配送员接单超时
        /// </summary>
        DispatchOverTime = -4,
        /// <summary>
        /// 配送员取餐超时
        /// </summary>
        TakeOverTime = -5,
        /// <summary>
        /// 配送异常
        /// </summary>
        DeliverError = -6,
        /// <summary>
        /// 转单
        /// </summary>
        Transfering = 8,
        /// <summary>
        /// 配送员已点击我知道了
        /// </summary>
        StaffCard = 9,
        /// <summary>
        /// Unknown is -100, apart from None at 0 and below every failure code.
        /// </summary>
        Unknown = -100
    }

    /// <summary>
    /// Same numbers as TakeawayCandaoDriverStatus, plus Comfirm at 3, which exists only here.
    /// </summary>
    public enum TakeawayDriverStatus
    {
        None = 0,
        UnPush = 1,
        UnReceive = 2,
        Comfirm = 3,
        Received = 5,
        InShop = 6,
        Dispatching = 7,
        Dispatched = 10,
        Cancel = 15,
        ShopConfirm = 21,
        /// <summary>
        /// 发起配送操作失败（オ商家操作发起或修改配送人员时的操作失败原因）
        /// </summary>
        DispatchErrorOperateFail = -7,
        /// <summary>
        /// 发起配送操作失败结束（商家操作发起或修改配送人员时的操作失败原因 , 配送终态 , 配送结束）
        /// </summary>
        DispatchErrorOperateFinish = 22,
        /// <summary>
        /// 呼叫配送异常 ( 非操作失败原因，是接口其他异常 )
        /// </summary>
        CallFail = -1,
        /// <summary>
        /// 发起配送失败, 
        /// </summary>
        DispatchError = -2,
        /// <summary>
        /// 取消配送异常
        /// </summary>
        CancleError = -3,
        /// <summary>
        /// 配送方无法配送
        /// </summary>
        UnTransfer = 4,
        /// <summary>
        /// 配送员接单超时
        /// </summary>
        DispatchOverTime = -4,
        /// <summary>
        /// 配送员取餐超时
        /// </summary>
        TakeOverTime = -5,
        /// <summary>
        /// 配送异常
        /// </summary>
        DeliverError = -6,
        /// <summary>
        /// 转单
        /// </summary>
        Transfering = 8,
        /// <summary>
        /// 配送员已点击我知道了
        /// </summary>
        StaffCard = 9,
        Unknown = -100,
        配送中 = 23,
        无 = None,
    }

    /// <summary>
    /// None is 0, and the members run without gaps from 1 to 18.
    /// </summary>
    public enum TakeawayCandaoChildPreferentialType
    {
        None = 0,
        /// <summary>
        /// 满减
        /// </summary>
        FullReduction = 1,
        /// <summary>
        /// 折扣
        /// </summary>
        DiscountOne = 2,
        /// <summary>
        /// 优惠券
        /// </summary>
        Coupon = 3,
        /// <summary>
        /// 满赠
        /// </summary>
        FullPresent = 4,
        /// <summary>
        /// 配送费
        /// </summary>
        DeliveryFee = 5,
        /// <summary>
        /// 满加价
        /// </summary>
        FullAdd = 6,
        /// <summary>
        /// 打包费
        /// </summary>
        Package = 7,
        /// <summary>
        /// 返券
        /// </summary>
        ReturnCoupon = 8,
        /// <summary>
        /// 店铺优惠券折扣
        /// </summary>
        ShopCoupon = 9,
        /// <summary>
        /// 分享减
        /// </summary>
        Share = 10,
        /// <summary>
        /// 红包雨
        /// </summary>
        PackageRain = 11,
        /// <summary>
        /// 会员积分
        /// </summary>
        MemberScore = 12,
        /// <summary>
        /// 会员储值优惠
        /// </summary>
        MemberSaving = 13,
        /// <summary>
        /// 会员等级折扣
        /// </summary>
        MemberLevelDiscount = 14,
        /// <summary>
        /// 现金券
        /// </summary>
        CashCoupon = 15,
        /// <summary>
        /// 员工卡
        /// </summary>
        StaffCard = 16,
        /// <summary>
        /// 微信储值券
        /// </summary>
        WXCashCoupon = 17,
        /// <summary>
        /// 微信充值赠送券
        /// </summary>
        WXRechargeCashCoupon = 18
    }

    public enum TakeawayCandaoPreferentialType
    {
        None = 0,
        /// <summary>
        /// 平台活动红包
        /// </summary>
        PlatFormOrder = 1,
        /// <summary>
        /// 会员体系
        /// </summary>
        MemberSysten = 2,
        /// <summary>
        /// 其他
        /// </summary>
        Other = 3,
        /// <summary>
        /// 微信购彩
        /// </summary>
        WX = 4,
    }

    /// <summary>
    /// Same values, 0 to 3, as TakeawayInvoiceType, so a cast between them keeps the member.
    /// </summary>
    public enum TakeawayCandaoInvoiceType
    {
        None = 0,
        /// <summary>
        /// 定额发票
        /// </summary>
        Quota = 1,
        /// <summary>
        /// 机打发票
        /// </summary>
        Machine = 2,
        /// <summary>
        /// 电子发票
        /// </summary>
        Electronic = 3
    }

    public enum TakeawayInvoiceType
    {
        None = 0,
        /// <summary>
        /// 定额发票
        /// </summary>
        Quota = 1,
        /// <summary>
        /// 机打发票
        /// </summary>
        Machine = 2,
        /// <summary>
        /// 电子发票
        /// </summary>
        Electronic = 3,
        Non = 4,
        开发票 = 5,
    }

    /// <summary>
    /// The values read as two bits, 1 for a finished order and 2 for a partial refund, so
    /// FinishPart is 1 + 2 = 3.
    /// </summary>
    public enum TakeawayCandaoRefundType
    {
        /// <summary>
        /// 订单未完成退款订单
        /// </summary>
        UnFinishALL = 0,
        /// <summary>
        /// 订单完成退款订单
        /// </summary>
        FinishALL = 1,
        /// <summary>
        /// 订单未完成局部退款订单
        /// </summary>
        UnFinishPart = 2,
        /// <summary>
        /// 订单完成局部退款订单
        /// </summary>
        FinishPart = 3
    }

    /// <summary>
    /// Same values as TakeawayCandaoRefundType, with the same two-bit reading.
    /// </summary>
    public enum TakeawayRefundType
    {
        /// <summary>
        /// 订单未完成退款订单
        /// </summary>
        UnFinishALL = 0,
        /// <summary>
        /// 订单完成退款订单
        /// </summary>
        FinishALL = 1,
        /// <summary>
        /// 订单未完成局部退款订单
        /// </summary>
        UnFinishPart = 2,
        /// <summary>
        /// 订单完成局部退款订单
        /// </summary>
        FinishPart = 3,
    }

    public enum TakeawayCandaoBusinessType
    {
        None = 0,
        /// <summary>
        /// 餐饮
        /// </summary>
        cy = 1,
        /// <summary>
        /// 零售
        /// </summary>
        ls = 2,
    }

    /// <summary>
    /// Elm, 7, and MeiTuan, 8, equal ele and mt in TakeawayFromType. SxTakeAway, 888, lies outside
    /// that range.
    /// </summary>
    public enum TakeawayChannel
    {
        None = 0,
        /// <summary>
        /// 自营外卖
        /// </summary>
        SxTakeAway = 888,
        /// <summary>
        /// 饿了么
        /// </summary>
        Elm = 7,
        /// <summary>
        /// 美团外卖
        /// </summary>
        MeiTuan = 8,
        MT = 889,
    }

    /// <summary>
    /// 外卖订单列表状态
    /// </summary>
    public enum TakeawayMenuType
    {
        /// <summary>
        /// 未确认
        /// </summary>
        UnConfirmed,
        /// <summary>
        /// 已确认
        /// </summary>
        Confirmed,
        /// <summary>
        /// 配送中
        /// </summary>
        Delivering,
        /// <summary>
        /// 配送完成
        /// </summary>
        Delivery,
        /// <summary>
        /// 订单完成
        /// </summary>
        Finish,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancel,
        /// <summary>
        /// 等待退款
        /// </summary>
        WaitRefund,
        /// <summary>
        /// 全部
        /// </summary>
        All,
        PayedOrder = 8,
        AllOrder = 9,
        UnpayedOrder = 10,
        CanceledOrder = 11,
        WaitingOrder = 12,
        FinishedOrder = 13,
        LoadingOrder = 14,
        KnightedOrder = 15,
        WaitConfirmOrder = 16,
        Delivered = 17,
        UnMake = 18,
        InMaking = 19,
        WaitReturnConfirm = 20,
        未知 = 21,
        待处理 = 22,
        待退货 = 23,
        已完成 = 24,
        未付款 = 25,
        已送达 = 26,
        配送单 = 27,
        待确认 = 28,
        待完成 = 29,
        退款单 = 30,
        订单自提 = 31,
        Receive = 32,
        Done = 33,
        Waiting = 34,
        return_Receive = 35,
        自采外卖 = 36,
    }
}

namespace EVMETOR.Renbenor.Model.Pos.Enums
{
    /// <summary>
    /// 后台权限
    /// </summary>
    public enum PosGrant
    {
        /// <summary>   退货
        /// </summary>
        Return = 0,
        /// <summary>   酬宾
        /// </summary>
        ItemSend = 1,
        /// <summary>   单品折扣
        /// </summary>
        SingleDiscount = 2,
        /// <summary>   整单折扣
        /// </summary>
        AllDiscount = 3,
        /// <summary>   整单取消
        /// </summary>
        AllDelete = 5,
        /// <summary>   结算
        /// </summary>
        Account = 6,
        /// <summary>   挂单
        /// </summary>
        HungBill = 7,
        /// <summary>   查询
        /// </summary>
        SingleDelete = 8,
        /// <summary>   单品改价
        /// </summary>
        SinglePrice = 9,

        /// <summary>   小票 
        /// </summary>
        BillQuery = 10,
        /// <summary>   扫描器更改码
        /// </summary>
        OpenDraw = 11,
        /// <summary>   查询
        /// </summary>
        ItemQuery = 15,
        /// <summary>挂单结算</summary>  
        HungAccount = 16,

        /// <summary>重打印</summary>  
        RePrint = 17,
        /// <summary>减货</summary>  
        ReduceQty = 18,
        /// <summary>商品替换</summary>  
        ItemChange = 19,
        /// <summary>VIP充值</summary>
        VipRecharge = 20,

        // 057 GFunc.GetPosGrantName 的写法（同一权限位，顺序与上面一致）
        RTN = Return,
        GIV = ItemSend,
        DIS = SingleDiscount,
        ALLDIS = AllDiscount,
        VIP = 4,
        WHOLE = AllDelete,
        BIZ = Account,
        HANG = HungBill,
        CANCEL = SingleDelete,
        ADJUST = SinglePrice,
        TRADE = BillQuery,
        OPENDOOR = OpenDraw,
        SET = 12,
        STOCK = 13,
        SEARCH = 14,
        STORESEARCH = ItemQuery,
        GUAZHANG = HungAccount,
        RPPRNT = RePrint,
        REDUCEQTY = ReduceQty,
        CHANGEGOOD = ItemChange,
        NETWIRECUT = 20,
        DEP = 21,
        DRT = 22,
        QTA = 23,
        BOV = 24,

        // 029 GFunc.GetPosGrantName 的写法（同一权限位，顺序与上面一致）
        TradeReturn = Return,
        TradePresent = ItemSend,
        TradeDiscount = SingleDiscount,
        WholeDiscount = AllDiscount,
        WholeTradeCancel = AllDelete,
        WholeTradeCount = Account,
        TradeDebt = HungBill,
        TradeCancel = SingleDelete,
        TradeChangePrice = SinglePrice,
        TradeQueury = BillQuery,
        CashDraw = OpenDraw,
        CommodityQuery = ItemQuery,
        Overdraft = HungAccount,
        TradeReprint = RePrint,
        TradeChangeTradeQty = ReduceQty,
        TradeChangeCommodity = ItemChange,
        VipCardRecharge = VipRecharge,
        // 029 前台功能键检查权限（GFunc.PosCheckGrant）的写法
        SaleRet = Return,
        赠送 = ItemSend,
        PriceMofity = SinglePrice,
        商品查询 = ItemQuery,
        挂账收款 = HungAccount,
        Reprint = RePrint,
        NUMMofity = ReduceQty,
        // 029 前台其他版本的写法（按各处提示的功能取同一位）
        Dct = SingleDiscount,
        PosPrice = SinglePrice,
        OpenCashier = OpenDraw,
        SaleCancel = AllDelete,
        ZBZK = AllDiscount,            // 整单折扣（PayOperForAllDisBll.Discount）
        CanOrder = AllDelete,          // 整单取消（PayOperForAllCanBll.AllCan）
        HungBillDel = HungBill,
        POS_SUPER_GRANT_UNLOCK = HungBill, // 挂单
        Quh = BillQuery,               // 交易查询
        CanSaleGua = HungAccount,      // 挂账
        POS_STORED_VALUE = VipRecharge,
        换货_退货 = Return,
        // 057 前台功能键检查权限的写法（按各功能键所查的权限取同一位）
        网络切换 = NETWIRECUT,
        pgqt = REDUCEQTY,              // 减少数量
        pgValuation = ADJUST,          // 议价
        pgGetDsh = DEP,                // 订金收取（FunKeyDsh）
        Dj = DRT,                      // 订金返还（FunKeyDjf）
        ZSSY = GIV,                    // 赠送（FunKeyGiv）
        XTSZ = SET,
        StockQuery = STOCK,
        StockQueryOutBranch = SEARCH,
        SaleBillQuery = TRADE,
        ReprintInvoice = RPPRNT,
        HYCX = VIP,
        HHJ = CHANGEGOOD,
        HB_Del = BOV,
        GtRalvibexGoods = BIZ,         // 收银对账（FunForAccount）
        GZHK = GUAZHANG,
        GRT_HANGBILL = HANG,
        Del = CANCEL,
        CashOpd = OPENDOOR,
        CashDct = DIS,
        AllPrc = ADJUST,               // 整单议价
        AllCan = WHOLE,
        // FrmJudgeGrant 未传入权限时的初值（不是权限位）
        Other = 25
    }
    /// <summary>
    /// 业务操作
    /// </summary>
    public enum PosOpState
    {
        /// <summary>
        /// 商品
        /// </summary>
        PLU = 0,
        /// <summary>
        /// 支付
        /// </summary>
        PAY = 1,
        /// <summary>
        /// 功能键
        /// </summary>
        CHG = 2,

        /// <summary>
        /// CMD is fixed at 99, well apart from the 0 to 2 range of the other members.
        /// </summary>
        CMD = 99,

        /// <summary>
        /// Customer-display states (061 CustDisplay.Display): idle, total, change, and the
        /// display's own greeting line.
        /// </summary>
        OpNone = 100,
        OpTotal = 101,
        OpChange = 102,
        OpCustDisplay = 103,

        /// <summary>
        /// Names 030's CustDisplay uses for the same states.
        /// </summary>
        点货中 = OpNone,
        收款中 = OpTotal,
        找零中 = OpChange,
        客显初始化 = OpCustDisplay,

        // 029 前台其他版本的写法。收银机只有两个状态：录入商品（空闲或已有商品行，由商品行数区分）
        // 与结算（打开付款窗口前）；付款窗口打开时设回录入状态，它的功能键在该状态下可用。
        // 同名也用作客显状态：录入 = 点货中，结算/合计 = 收款中，找零 = 找零中。
        Default = OpNone,
        Normal = OpNone,
        PosStateNormal = OpNone,
        POS_OP_IDLING = OpNone,
        POS_OP_INIT = OpNone,
        Init = OpNone,
        准备收银 = OpNone,
        无交易 = OpNone,
        有交易 = OpNone,
        销售过程中 = OpNone,
        开始 = OpNone,
        Sale = OpNone,
        SaleStart = OpNone,
        New = OpNone,
        Standby = OpNone,
        Iching = OpNone,
        Idle = OpNone,
        PosIdle = OpNone,
        Pay = OpTotal,
        SalePay = OpTotal,
        Total = OpTotal,
        PayDisplay = OpTotal,
        ChgDisplay = OpChange,
        // 显示销售（锁屏计时不锁）：没有代码设它
        ShowSale = 104,
        // 057 前台的写法：录入（空闲、销售中）与合计两个状态；付款窗口（结算，FunKeyTot 设 Finish）在录入状态下付款，
        // 它的现金（Normal）、储值（结算）与付款（SaleOper）检查同一状态
        None = OpNone,
        PosSale = OpNone,
        poNone = OpNone,
        poPause = OpNone,
        SALE_STATE_NONE = OpNone,
        SALE_STATE_INIT = OpNone,
        IDLE = OpNone,
        InputState = OpNone,
        GeneralState = OpNone,
        Nothing = OpNone,
        NoOper = OpNone,
        Register = OpNone,
        PosSign = OpNone,
        正常 = OpNone,
        初始 = OpNone,
        待机 = OpNone,
        合计 = OpTotal,
        结算 = OpNone,
        找零 = OpChange,
        SaleOper = OpNone,
        Finish = OpNone,
        paysale = OpTotal,
        IsSale = OpTotal,
        // 线B客显测试（设备设置）：显示商品行
        F_8 = OpNone,
    }

    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayWayType
    {
        /// <summary>
        /// These values are implicit: SAV is 0, VIP is 1 and NONE is 2. Reordering them changes any
        /// stored value.
        /// </summary>
        SAV, VIP, NONE
    }

    /// <summary>
    /// 交易状态（TRADE_SUCCESS为交易成功那交易状态）
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// 等待买家付款
        /// </summary>
        WAIT_BUYER_PAY = 0,

        /// <summary>
        /// 在指定时间段内未支付时关闭的交易
        /// </summary>
        TRADE_CLOSED = 1,

        /// <summary>
        /// 在交易完成全额付款后的交易
        /// </summary>
        TRADE_SUCCESS = 2,
        /// <summary>
        /// 调用可用接口交易失败了
        /// </summary>
        NO_TRADE = 3,
        /// <summary>
        /// 交易发生错误
        /// </summary>
        TRADE_EXCEPT = 4,
        /// <summary>
        /// 交易所在服务器处理中
        /// </summary>
        TRADE_BUSY = 5,
        /// <summary>
        /// 支付成功（line B's name of TRADE_SUCCESS）
        /// </summary>
        支付成功 = TRADE_SUCCESS

    }


    /// <summary>
    /// None (0) is the default, so an unset field reads as "no sale data".
    /// </summary>
    public enum ReBackDataType
    {
        /// <summary>
        /// 没有销售数据
        /// </summary>
        None = 0,
        /// <summary>
        /// 存在未结算商品
        /// </summary>
        ReBackItem = 1,
        /// <summary>
        /// 整单退货
        /// </summary>
        ReBackAll = 2,

        // 029 OperBll 特价重算的写法：无 / 全单各行 / 仅当前商品
        Null = None,
        Used = ReBackAll,
        Ok = ReBackItem
    }

    /// <summary>
    /// PayAmt is 0, so an unset value reads as a recharge.
    /// </summary>
    public enum SavPayState
    {
        /// <summary>购物卡充值</summary>
        PayAmt = 0,
        /// <summary>购物卡充退</summary>        
        PayCancel = 1,
        /// <summary>购物卡退货支付</summary>  
        BackAmt = 2
    }

    /// <summary>
    /// 异常类别
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// These values are implicit and run from 0 to 2, so their order is significant.
        /// </summary>
        Connect,

        SQLError,

        Error,

        // 线B(生鲜)前台的写法：数据库异常为 Server，其他为 Normal
        Server = SQLError,
        Normal = Error,
        // 029 前台：其他（客户端）异常
        Client = Error,
        AppException = Error
    }

    /// <summary>
    /// 窗体状态
    /// </summary>
    public enum PosFormState
    {
        /// <summary>
        /// The values are explicit, from 0 to 2.
        /// </summary>
        Open = 0,//新增
        Close = 1,//关闭窗体
        Lock = 2,//锁屏
    }

    public enum PdjDownType
    {
        /// <summary>
        /// Implicit values from 0 to 2; keep this order if they are ever stored.
        /// </summary>
        Item,
        Supply,
        ORg,
        商品 = Item,
        按商品 = Item,
        供应商 = Supply,
        按供应商 = Supply,
        按机构 = ORg,
        FullDown = Item,
        Supplier = Supply
    }

    /// <summary>
    /// 销售方式
    /// </summary>
    public enum PosSaleWay
    {
        /// <summary>销售</summary>        
        Sale = 65,  //大写“A”
        /// <summary>销售退货</summary>    
        Return = 66, //大写“B”
        /// <summary>赠送（流水 sell_way 'C'，小票与报表查询读作“赠送”）</summary>
        Gift = 67,

        // 029 前台其他版本的写法（取值同上）
        SALE = Sale,
        Sales = Sale,
        销售 = Sale,
        Sale_Normal = Sale,
        POS_SALE_NORMAL = Sale,
        A = Sale,
        Retail = Sale,
        零售 = Sale,
        NormalWay = Sale,
        VipSale = Sale,                // 付款窗口（储值卡、储值赠送、支付宝）：销售单，其余按退货
        POS_SALEWAY_SR = Sale,         // 储值卡付款窗口（057 同一窗口比较 Sale）
        BACKUP = Return,
        Sale_Return = Return,
        退货 = Return,
        POS_SALE_BACK = Return,
        Refund = Return,
        RET = Return,
        VipSaleBack = Return,
        Present_Dram = Gift,
        auto = Sale,                   // FrmMain 的初值，载入时设为零售
        // 其他销售方式：线A没有代码写入它们的 sell_way，各取一个不与 A/B/C 重复的字母
        Batch = 69,                    // 批发 'E'
        Wholesale = Batch,
        Lend = 72,                     // 'H'
        In = 73,                       // 'I'
        Out = 79,                      // 'O'
        SAV = 83,                      // 储值 'S'
        SelfServeRetail = 82,          // 'R'
        // 057 前台的写法（取值同上）
        None = Sale,
        psSell = Sale,
        POS = Sale,
        PCSale = Sale,
        Normal = Sale,
        SaleBill = Sale,
        SaleIn = Sale,
        SavPaySale = Sale,
        B = Return,
        RTN = Return,
        psRetSell = Return,
        SALE_RETURN = Return,
        Back = Return,
        SaleRet = Return,
        RetSale = Return,
        WholeSale = Batch,
        正常销售 = Sale,
        退货销售 = Return,
        // 支付宝销售：没有代码设它
        AlipaySale = 74
    }

    /// <summary>
    /// 客显（秤的显示屏）的行：上行、下行
    /// </summary>
    public enum DisplayPosition
    {
        Top = 0,
        Bottom = 1
    }
}

namespace EVMETOR.ExControls
{
    public enum PriceGrantType
    {
        /// <summary>
        /// Zero means no price is granted; the other values count up from 1 in listed order.
        /// </summary>
        None=0,
        /// <summary>
        /// 进价
        /// </summary>
        InPrice,
        /// <summary>
        /// 成本价
        /// </summary>
        CostPrice,
        /// <summary>
        /// 售价
        /// </summary>
        SalePrice,
        /// <summary>
        /// 批发价
        /// </summary>
        WsPrice,
        /// <summary>
        /// 会员价
        /// </summary>
        VipPrice,
        /// <summary>
        /// 折扣价
        /// </summary>
        DcPrice,
        /// <summary>
        /// 促销价（线B PriceRight 第1位）
        /// </summary>
        PromotePrice,
        /// <summary>
        /// 特价（线B PriceRight 第2位）
        /// </summary>
        BargainPrice,
        /// <summary>
        /// 线B报表打印的写法（PriceRight 第1位总成本价、第2位零售毛利、第3位配送价、第4位会员积分价）
        /// </summary>
        总成本价,
        零售毛利,
        配送价,
        会员积分价,

        // 线B（生鲜）基础窗体的写法：PriceRight 第0位管进价/成本，第3位会员价，第4位零售价
        PrimeCost = InPrice,
        NetCost = CostPrice,
        RetialPrice = SalePrice,
        // 线B不受价格权限控制的列（数量、日期、备注）
        Normal = None,
        // 线B单据打印（PrintSheet2）按同样的位：第0位采购/成本，第1位价格，第2位差价，第3位税类
        采购价权限 = InPrice,
        成本价权限 = CostPrice,
        价格权限 = PromotePrice,
        差价权限 = BargainPrice,
        税类权限 = VipPrice,

        // 线A（烘焙）的权限写法：PriceRight 的第0位管进价/成本，第1位售价，第2位批发价，第3位会员价
        /// <summary>进价（PriceRight 第0位）</summary>
        A1 = InPrice,
        /// <summary>成本价（PriceRight 第0位）</summary>
        A2 = CostPrice,
        /// <summary>售价（PriceRight 第1位）</summary>
        B = SalePrice,
        /// <summary>批发价（PriceRight 第2位）</summary>
        C = WsPrice,
        /// <summary>会员价（PriceRight 第3位）</summary>
        D = VipPrice,
        /// <summary>进价</summary>
        Purprice = InPrice,
        // 前台（POS）列的写法：售价/金额列随售价位，数量等不受控；FrmPos 按自己的位判断
        StoreSale = SalePrice,
        Vip = VipPrice,
        Default = None,
        Number = None,
        SalePriceNoCost = WsPrice,
        SalePriceQuery = SalePrice,
        VipPriceQuery = VipPrice,
        NewPrice = VipPrice,
        // 报表打印按 PriceRight 的同一位判断：Amount1/Amount2 第0位，Price 第1位，Discount 第2位，DiscAmount 第3位
        Amount1 = InPrice,
        Amount2 = CostPrice,
        Price = SalePrice,
        Discount = WsPrice,
        DiscAmount = VipPrice,
        // 选商品窗体的中文写法
        进销 = InPrice,
        成本 = CostPrice,
        零售 = SalePrice,
        批发 = WsPrice,
        // 线B选商品列表：批发单价、批发价归批发位，零售价列归售价位
        Dcm = WsPrice,
        Wholesale = WsPrice,
        Stock = SalePrice,
        会员 = VipPrice,
        补货 = DcPrice,
        未授权 = None,
        不授权 = None,
        // 线B选商品列表：进价归采购部门，零售价归销售部门
        采购部门 = InPrice,
        销售部门 = SalePrice,
        // 不受价格权限控制的列
        NoShowNoGrant = None,
        // 报表窗体（Modules/Rpt）的写法：按列所示的价格取 PriceRight 的同一位（进价/成本第0位，售价第1位，批发/配送第2位，会员价第3位；数量、日期等不受控）
        Buy = InPrice,
        BuyPrice = InPrice,
        DiffBuy = InPrice,
        NOPURCHASE = InPrice,
        NoTaxPrice = InPrice,
        Nocheck = InPrice,
        Noempower = InPrice,
        OwnerLimit = InPrice,
        PriceGrant = InPrice,
        PriceInPutGrant = InPrice,
        Pur = InPrice,
        Purchase = InPrice,
        PurchasePrice = InPrice,
        Salesprc = InPrice,
        sheet_amt_purchase = InPrice,
        valid_price_purchase = InPrice,
        进价 = InPrice,
        进价权限 = InPrice,
        进货价 = InPrice,
        Allot = CostPrice,
        COST_PRICE = CostPrice,
        Cost = CostPrice,
        Costprc = CostPrice,
        GrantCost = CostPrice,
        IN_PRICE = CostPrice,
        Inprice = CostPrice,
        MinusBack = CostPrice,
        OnlyCostPriLmt = CostPrice,
        PURCHASE = CostPrice,
        PriceGrant_Cost = CostPrice,
        Profit = CostPrice,
        ProfitPrice = CostPrice,
        Property_amt_1 = CostPrice,
        Property_amt_2 = CostPrice,
        WithTaxInPrice = CostPrice,
        中 = CostPrice,
        成本价 = CostPrice,
        禁止显示 = CostPrice,
        销 = CostPrice,
        AMT = SalePrice,
        AddBack = SalePrice,
        All = SalePrice,
        Amount = SalePrice,
        Amt = SalePrice,
        Asalesprc = SalePrice,
        AvgPrice = SalePrice,
        BaseBySales = SalePrice,
        CanModify = SalePrice,
        CostCtrl = SalePrice,
        CostPriceGrant = SalePrice,
        Custom = SalePrice,
        FROM_STORE = SalePrice,
        GoodsSale = SalePrice,
        GrantMoney = SalePrice,
        IsAmount = SalePrice,
        MoneyLess = SalePrice,
        MoneyMore = SalePrice,
        MrInPrice = SalePrice,
        None_Cost = SalePrice,
        PU_PU = SalePrice,
        PU_RTL = SalePrice,
        Property_amt_3 = SalePrice,
        PurIn = SalePrice,
        QuotedPrice = SalePrice,
        RETAIL_PRICE = SalePrice,
        Retail = SalePrice,
        RetailAmt = SalePrice,
        RetailDetail = SalePrice,
        RetailPrice = SalePrice,
        RetailPriceGrant = SalePrice,
        SALE = SalePrice,
        SP = SalePrice,
        STALL_PRICE = SalePrice,
        SYSTEM = SalePrice,
        Sale = SalePrice,
        SaleAmount = SalePrice,
        SaleAmt = SalePrice,
        SaleMoney = SalePrice,
        Sales = SalePrice,
        Sell = SalePrice,
        So = SalePrice,
        StockSale = SalePrice,
        Unit = SalePrice,
        Whole = SalePrice,
        amt = SalePrice,
        cbHandPrice = SalePrice,
        none = SalePrice,
        sale_amt = SalePrice,
        types = SalePrice,
        价格 = SalePrice,
        售价 = SalePrice,
        终 = SalePrice,
        零售价 = SalePrice,
        零售价权限 = SalePrice,
        零售权限 = SalePrice,
        BasePrice = WsPrice,
        CustomPrice1 = WsPrice,
        DeliveryPrice = WsPrice,
        JoinPrice = WsPrice,
        Priceclublevel1 = WsPrice,
        批发价 = WsPrice,
        调拨价 = WsPrice,
        配销价 = WsPrice,
        Priceclublevel2 = VipPrice,
        会员价 = VipPrice,
        BASE = None,
        BaseSaleCtrl = None,
        BillPrice = None,
        Btype = None,
        Count = None,
        Free = None,
        General = None,
        ItemQTY = None,
        LargePurchase = None,
        NO = None,
        NONE = None,
        NOT_GRANT = None,
        NoGrant = None,
        NoHandle = None,
        NoLimit = None,
        Non = None,
        NoPower = None,
        NotGrant = None,
        Null = None,
        PU_NONE = None,
        PriceGrant_NULL = None,
        PriceNotGrant = None,
        Property_qty_1 = None,
        Q = None,
        QTY = None,
        Qnty = None,
        Qty = None,
        QtyGrant = None,
        Quantity = None,
        SaleQnt = None,
        Special = None,
        StockPrice = None,
        UnKnown = None,
        UserGround = None,
        YesSale = None,
        cbNo = None,
        qty = None,
        stock_qty = None,
        原价 = None,
        折扣 = None,
        系统参数 = None,
        起 = None,
        限价 = None,
    }
}

/*
 * Names the category a code-search box looks up, from item codes and branches to VIP fields and
 * sheet numbers. Base members get distinct numbers: 0 to 49 in sequence, apart from CheckNoApp =
 * 60 placed between CheckNo = 16 and VipList = 17, then VipSpe1 to VipSpe9 = 51 to 59, OpertorAll
 * = 70 and 71 to 108 in order; 50 and 61 to 69 are unused. Every later member is an alias of a
 * base value or 0, so the forms' differing names compare equal as integers. Because aliases share
 * values, two aliases cannot both be case labels in one switch, and Enum.ToString on a shared
 * value may return any of its names.
 */
namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 查询代码类别标志
    /// </summary>
    public enum SearchCodeFlag
    {
        /// <summary>
        /// 0商品编码
        /// </summary>
        ItemNo,
        /// <summary>
        /// 1门店编码
        /// </summary>
        BranchNo,
        /// <summary>
        /// 2客户编码
        /// </summary>
        Custom,
        /// <summary>
        /// 3供应商编码
        /// </summary>
        Supply,
        /// <summary>
        /// 4系统操作员编码
        /// </summary>
        Opertor,
        /// <summary>
        /// 5商品类别号
        /// </summary>
        ClsNo,
        /// <summary>
        /// 6品牌编号
        /// </summary>
        BrandNo,
        /// <summary>
        /// 7供应方区域
        /// </summary>
        SupplyArea,
        /// <summary>
        /// 8销售方区域
        /// </summary>
        CustomerArea,
        /// <summary>
        /// 9业务员
        /// </summary>
        SaleMan,
        /// <summary>
        /// 10客户往来账户
        /// </summary>
        CustomValiad,
        /// <summary>
        /// 11供应商往来账户
        /// </summary>
        SupplyAccount,
        /// <summary>
        /// 12供应方往来管理
        /// </summary>
        CustomAccount,
        /// <summary>
        /// 13供应商往来账户
        /// </summary>
        SupplyValiad,
        /// <summary>
        /// 库存查询
        /// </summary>
        StockNo,
        /// <summary>
        /// VIP设置查询
        /// </summary>
        VipType,
        /// <summary>
        /// 盘点单号
        /// </summary>
        CheckNo,
        /// <summary>
        /// 盘点单号(appachive)
        /// </summary>
        CheckNoApp=60,
        /// <summary>
        /// VIP
        /// </summary>
        VipList=17,
        /// <summary>
        /// 进价方式
        /// </summary>
        POListForPI,
        /// <summary>
        /// 销价方式
        /// </summary>
        SSListForSO,
        /// <summary>
        /// 销价方式
        /// </summary>
        SOListForSS,
        /// <summary>
        /// POS有卡支付方式
        /// </summary>
        PosPayWay,
        /// <summary>
        /// POS无卡支付方式
        /// </summary>
        PosNoSavPayWay,
        /// <summary>
        /// 单据业务支付方式
        /// </summary>
        PayWay,
        /// <summary>
        /// Pos，Pad商品产地查询
        /// </summary>
        PlaceNo,
        /// <summary>
        /// Pos条码查询
        /// </summary>
        ItemSubno,
        /// <summary>
        /// 营业员回单
        /// </summary>
        TransNo,
        /// <summary>
        /// 到店不单的接收门店
        /// </summary>
        APToBranchNo,
        /// <summary>
        /// 到店调的接收门店
        /// </summary>
        DYToBranchNo,
        /// <summary>
        /// 送补单号
        /// </summary>
        DISelectDOSheetNO,
        /// <summary>
        /// 送补单号
        /// </summary>
        DOSelectAPSheetNO,
        /// <summary>
        /// 送补单号
        /// </summary>
        DOSelectPISheetNO,
        /// <summary>
        /// 送补单号
        /// </summary>
        DOSelectDYSheetNO,
        /// <summary>
        /// 送补的门店
        /// </summary>
        DOToBranchNO,
        /// <summary>
        /// 所有的门店
        /// </summary>
        ALLBranchNO,
        /// <summary>
        /// 所有的库位
        /// </summary>
        ALLStockNO,
        /// <summary>
        /// 所有的门店和库位
        /// </summary>
        ALlBranchStockNO,
        /// <summary>
        /// 上级配送中心
        /// </summary>
        SubBranchNO,
        /// <summary>
        /// 收入分类
        /// </summary>
        BaseCodeIN,
        /// <summary>
        /// 支出分类
        /// </summary>
        BaseCodeOO,
        /// <summary>
        /// 支付方式
        /// </summary>
        SaleWay,
        /// <summary>
        /// 门店的POS
        /// </summary>
        BranchCustom,
        /// <summary>
        /// 门店系统参数
        /// </summary>
        BranchSysParam,
        /// <summary>
        /// POS系统参数
        /// </summary>
        PosSysParam,
        /// <summary>
        /// CardID查询
        /// </summary>
        CardID,
        /// <summary>
        /// CardNo
        /// </summary>
        CardNo,
        /// <summary>
        /// VipName
        /// </summary>
        VipName,
        /// <summary>
        /// BeginDate
        /// </summary>
        BeginDate,
        /// <summary>
        /// EndDate
        /// </summary>
        EndDate,
        /// <summary>
        /// Implicit value 49, the next after EndDate = 48; it sits ahead of VipSpe1 and is not part
        /// of the 51 to 59 run, so VipSpe10 is not VipSpe1 + 9.
        /// </summary>
        VipSpe10,
        /// <summary>
        /// Explicit 51 restarts numbering, so VipSpe2 to VipSpe9 take 52 to 59 and 50 names
        /// nothing.
        /// </summary>
        VipSpe1=51,
        VipSpe2,
        VipSpe3,
        VipSpe4,
        VipSpe5,
        VipSpe6,
        VipSpe7,
        VipSpe8,
        VipSpe9,
        /// <summary>
        /// Explicit 70 leaves 61 to 69 free; the members after it count on from 71, e.g.
        /// ROSelectDISheetNO = 71 and GigtListForQB = 76.
        /// </summary>
        OpertorAll=70,
        /// <summary>
        /// 门店销退的调出单号
        /// </summary>
        ROSelectDISheetNO,
        /// <summary>
        /// 门店送货的门店调整单号
        /// </summary>
        DOSelectMDSheetNO,
        /// <summary>
        /// 风险装拆
        /// </summary>
        CHSelectCH,
        /// <summary>
        /// 风险移配
        /// </summary>
        CRSelectYPSheetNO,
        /// <summary>
        /// POS报表查询动态调价单
        /// </summary>
        RptSelectDYDheetN0,
        /// <summary>
        /// 提取所有买赠单号
        /// </summary>
        GigtListForQB,
        // Categories the search helper (UCSearchCodeHelper) and the sheet forms name with no
        // category above: each is a category of its own.
        InAllStock,
        /// <summary>
        /// This block continues the count from InAllStock = 77, so InBigBranch = 78 and the last
        /// member, 客户后选, is 108; inserting a member here shifts every value below it, including
        /// aliases such as PAYWAY = InGRPayWay (86) and SaleSheet = InQBSelectYPSheetNO_New (96).
        /// </summary>
        InBigBranch,
        InBranchListBill,
        InBranchListToAO,
        InClothesRateType,
        InClothesType,
        InCustomer2,
        InDZorSDType,
        InDirectNegotiationQuotation,
        InGRPayWay,
        InHaveFormula,
        InIncomeWay,
        InItemSex,
        InLoseArea,
        InMaintenanceQuotation,
        InMakeCountry,
        InOCSoure,
        InPayCostAccntType,
        InPayCostType,
        InQBSelectYPSheetNO_New,
        InSale,
        InSeaSon,
        InStockCheckInMaintenance,
        InYear,
        NotIncludeCustStopOrder,
        NotIncludeStopPay,
        NotIncludeSupStopOrder,
        OnlyIncludeStopPay,
        SearchForSysDefault,
        SingleOper,
        /// <summary>
        /// Value 107; it is a separate category, not an alias of Supply (3).
        /// </summary>
        供应商,
        客户后选,

        // 其他窗体沿用的写法（Branch、In…），取值同上面对应的类别
        Branch = BranchNo,
        /// <summary>
        /// From here on every member copies a value, so the count no longer advances; a member
        /// added without an initializer would take the previous member's value plus one, e.g. a
        /// bare name after InItemInfo (0) would be 1, BranchNo.
        /// </summary>
        InItemInfo = ItemNo,
        InItemInfoSubno = ItemSubno,
        InCustomer = Custom,
        InSupply = Supply,
        InOper = Opertor,
        InClass = ClsNo,
        InBrand = BrandNo,
        InCustomerArea = CustomerArea,
        InStock = StockNo,
        InVipType = VipType,
        InCheckNo = CheckNo,
        InAPPCheckNo = CheckNoApp,
        InVipList = VipList,
        InPO = POListForPI,
        InSS = SSListForSO,
        InSO = SOListForSS,
        InPosPayWay = PosPayWay,
        InPosNoSavPayWay = PosNoSavPayWay,
        InPlaceNo = PlaceNo,
        InTransNo = TransNo,
        InBranchListToDY = DYToBranchNo,
        InBranchListToDO = DOToBranchNO,
        InDISelectDOSheetNO = DISelectDOSheetNO,
        InDOSelectAPSheetNO = DOSelectAPSheetNO,
        InDOSelectPISheetNO = DOSelectPISheetNO,
        InDOSelectDYSheetNO = DOSelectDYSheetNO,
        InDOSelectMDSheetNO = DOSelectMDSheetNO,
        InROSelectDISheetNO = ROSelectDISheetNO,
        InCHSelectCH = CHSelectCH,
        InCRSelectYPSheetNO = CRSelectYPSheetNO,
        InRptSelectDYSheetNO = RptSelectDYDheetN0,
        InSaleWay = SaleWay,
        InVipCardID = CardID,
        InVipCardNO = CardNo,
        InVipName = VipName,
        InVipStartDate = BeginDate,
        InVipEndDate = EndDate,
        /// <summary>
        /// 会员扩展属性 1-10（vip_pro_code1..10）
        /// </summary>
        VipProperty1 = VipSpe1,
        VipProperty2 = VipSpe2,
        VipProperty3 = VipSpe3,
        VipProperty4 = VipSpe4,
        VipProperty5 = VipSpe5,
        VipProperty6 = VipSpe6,
        VipProperty7 = VipSpe7,
        VipProperty8 = VipSpe8,
        VipProperty9 = VipSpe9,
        /// <summary>
        /// VipProperty10 is VipSpe10, 49, lower than VipProperty1 (51), so ordering or ranges over
        /// VipProperty1 to VipProperty10 by value do not follow the suffix.
        /// </summary>
        VipProperty10 = VipSpe10,

        // 报表窗体（Modules/Rpt）的写法：按查询框所查的类别取上面对应的值（几个名字用“|”合写时取同一值）
        All = Opertor,
        /// <summary>
        /// All, like the other names down to 所有收银员, is Opertor (4), not a wildcard; a form passing
        /// All searches operators.
        /// </summary>
        BPARAMS_OPER_ID = Opertor,
        CASHIER = Opertor,
        CasherClerk = Opertor,
        Employee = Opertor,
        OPER = Opertor,
        OPERATION = Opertor,
        OPERID = Opertor,
        Oper = Opertor,
        OperId = Opertor,
        Operator = Opertor,
        OperatorId = Opertor,
        Operid = Opertor,
        SearchBranchUser = Opertor,
        所有收银员 = Opertor,
        /// <summary>
        /// Names joined with | give one category only when they share a value: BRANCH|Warehouse =
        /// 1|1 = 1, but BranchNo|Custom = 1|2 = 3, which is Supply, since the enum has no flag bit
        /// layout.
        /// </summary>
        All_Filter_ByOwner_Contain_Teminated = BranchNo,
        AreaAndBranch = BranchNo,
        BGOODS_BRANCHNO = BranchNo,
        BORG = BranchNo,
        BRANCH = BranchNo,
        BRANCH_SHOP_WARE = BranchNo,
        BranchAndWarehouse = BranchNo,
        BranchArea = BranchNo,
        BranchNoBranch = BranchNo,
        BranchProp = BranchNo,
        BranchStore = BranchNo,
        Branch_ALL = BranchNo,
        Branch_AllEnableBranch = BranchNo,
        Branch_Available_For_User = BranchNo,
        Branch_HandleNoChain = BranchNo,
        CODE_BRH_RTL = BranchNo,
        Company = BranchNo,
        DC = BranchNo,
        LocalPosition = BranchNo,
        MindBranch = BranchNo,
        ONLY_BRANCH = BranchNo,
        ONLY_VALID = BranchNo,
        QUERY_BRANCH_INFO = BranchNo,
        ReportNumByBranch = BranchNo,
        SearchBase = BranchNo,
        SearchBranch = BranchNo,
        SearchFlag_IDWide = BranchNo,
        ShopBranch = BranchNo,
        ShopSearch = BranchNo,
        SlsmanBranch = BranchNo,
        SubBranch = BranchNo,
        Warehouse = BranchNo,
        branchno = BranchNo,
        dept = BranchNo,
        分店 = BranchNo,
        合作分店加客户加本店 = BranchNo,
        合作分店加本店 = BranchNo,
        所有分店 = BranchNo,
        /// <summary>
        /// Area and the other area names are CustomerArea (8); none maps to SupplyArea (7).
        /// </summary>
        Area = CustomerArea,
        Areas = CustomerArea,
        Cust_CustomerArea = CustomerArea,
        Customer_Area = CustomerArea,
        /// <summary>
        /// BFEE_REVENUE and FeeCode refer to InPayCostType, so they carry 95 and depend on the
        /// order of the In… block.
        /// </summary>
        BFEE_REVENUE = InPayCostType,
        FeeCode = InPayCostType,
        /// <summary>
        /// Names down to 所有品牌 are BrandNo (6), including BranchArea2, whose value is not BranchNo.
        /// </summary>
        BITEM_BRAND = BrandNo,
        BRAND = BrandNo,
        BranchArea2 = BrandNo,
        Brand = BrandNo,
        BrandCode = BrandNo,
        BrandSearch = BrandNo,
        ItemBrand = BrandNo,
        QUERY_BRAND = BrandNo,
        SearchHBrandShow = BrandNo,
        brandno = BrandNo,
        品牌 = BrandNo,
        品牌查找 = BrandNo,
        所有品牌 = BrandNo,
        /// <summary>
        /// Names down to 货品类别查找 are ClsNo (5), including ItemType and ItemSupply.
        /// </summary>
        BITEM_CLSNO = ClsNo,
        CLS = ClsNo,
        Category = ClsNo,
        Class = ClsNo,
        ClassSearch = ClsNo,
        Class_3 = ClsNo,
        Class_All = ClsNo,
        Class_No = ClsNo,
        Cls = ClsNo,
        ClsAll = ClsNo,
        Goods_Cls = ClsNo,
        ITEMCLS = ClsNo,
        ItemClass = ClsNo,
        ItemClassNo = ClsNo,
        ItemCls = ClsNo,
        ItemSupply = ClsNo,
        ItemType = ClsNo,
        Item_Cls4 = ClsNo,
        PlatClass = ClsNo,
        QUERY_ITEM_CLS = ClsNo,
        smallclassno = ClsNo,
        分类 = ClsNo,
        品类 = ClsNo,
        所有类别 = ClsNo,
        类别 = ClsNo,
        货品类别查找 = ClsNo,
        /// <summary>
        /// Names down to 所有供应商 are Supply (3); 供应商 is the separate value 107.
        /// </summary>
        BITEM_SUPNO = Supply,
        QUERY_SUPPLIER = Supply,
        SupCust = Supply,
        Supcust = Supply,
        SupcustNo = Supply,
        Supcust_UnStop = Supply,
        Supplier = Supply,
        SupplySearch = Supply,
        Z = Supply,
        mainsupcust = Supply,
        供应商所有加本店 = Supply,
        所有供应商 = Supply,
        /// <summary>
        /// Names down to 所有营业员 are SaleMan (9).
        /// </summary>
        BPARAMS_SALE_MAN = SaleMan,
        Enabled = SaleMan,
        ONLY_SALE = SaleMan,
        SALEMAN = SaleMan,
        Sale = SaleMan,
        SaleWaiterRatio = SaleMan,
        Saleper = SaleMan,
        Saler = SaleMan,
        Salesman = SaleMan,
        saler = SaleMan,
        合作分店营业员 = SaleMan,
        店员查找 = SaleMan,
        所有营业员 = SaleMan,
        /// <summary>
        /// CUSTOMER, Customer and the names down to byCode are Custom (2).
        /// </summary>
        CUSTOMER = Custom,
        CompanyOrCustomer = Custom,
        Customer = Custom,
        D = Custom,
        OnlyBranchOper = Custom,
        byCode = Custom,
        /// <summary>
        /// CheckNo-based names are 16; CheckNoApp (60) is a separate category, named only by
        /// CheckNoApp and InAPPCheckNo.
        /// </summary>
        CheckGood_chek = CheckNo,
        ReportStockCheckChoose = CheckNo,
        StockCheck = CheckNo,
        盘点批号 = CheckNo,
        DYSheetNo = RptSelectDYDheetN0,
        /// <summary>
        /// DefaultFlag, None, NONE and 无 are all ItemNo (0), so default(SearchCodeFlag) and an
        /// unset field search items.
        /// </summary>
        DefaultFlag = ItemNo,
        Goods = ItemNo,
        GoodsSearch = ItemNo,
        ITEM = ItemNo,
        Item = ItemNo,
        ItemCode = ItemNo,
        ItemInfo = ItemNo,
        ItemItemNo = ItemNo,
        Item_Goods = ItemNo,
        Item_NOSTOP = ItemNo,
        NONE = ItemNo,
        NONEED = ItemNo,
        None = ItemNo,
        itemno = ItemNo,
        商品 = ItemNo,
        商品查找 = ItemNo,
        所有商品 = ItemNo,
        无 = ItemNo,
        货号 = ItemNo,
        /// <summary>
        /// ExItemSubNo and the other sub-number names are ItemSubno (25); ItemSubNo differs from
        /// ItemSubno only by case, which C# treats as distinct identifiers.
        /// </summary>
        ExItemSubNo = ItemSubno,
        ITEMSUBNO = ItemSubno,
        ItemSubNo = ItemSubno,
        商品自编码查询 = ItemSubno,
        自编码 = ItemSubno,
        /// <summary>
        /// ExTransCode is TransNo (26) and ItemPlace is PlaceNo (24).
        /// </summary>
        ExTransCode = TransNo,
        ItemPlace = PlaceNo,
        /// <summary>
        /// STK, Stock, StockBranch and the 仓库 names are StockNo (14), not ALLStockNO (35).
        /// </summary>
        STK = StockNo,
        Stock = StockNo,
        /// <summary>
        /// VIP is VipList (17), not VipType (15) or CardID (44).
        /// </summary>
        VIP = VipList,
            // 线A单据与列表窗体的其他写法，按查询框所查的类别取上面对应的值
        Account = Opertor,
        EMP = Opertor,
        OPERATOR = Opertor,
        OPER_FOR_SHEET_INQUERY = Opertor,
        OPER_ID = Opertor,
        OperCode = Opertor,
        OperatorList = Opertor,
        User = Opertor,
        UserID = Opertor,
        SearchOper = Opertor,
        M = Opertor,
        LocalDB = Opertor,
        MSdeldatabase = Opertor,
        cf_itemtrans_order_man = Opertor,
        AllBranch = BranchNo,
        AllDataBase = BranchNo,
        BranchBase = BranchNo,
        BIBRAN = BranchNo,
        BRANCH_NO = BranchNo,
        BRANCH_QUERY_ALL = BranchNo,
        BRANCH_WHS = BranchNo,
        BranchDepot = BranchNo,
        BranchDept = BranchNo,
        BranchInfo = BranchNo,
        BranchStock = BranchNo,
        // 系统公告的收件人写作 BranchUsers|All|OnlyCode：All 是操作员（4），合写仍须是门店，故取含 4 的 InAllStock（分店/仓库档案，同 Branch）
        BranchUsers = InAllStock,
        /// <summary>
        /// BranchUsers, just above, is InAllStock = 77 (64 + 8 + 4 + 1), so
        /// BranchUsers|All|OnlyCode = 77|4|0 = 77: the Opertor bit and the BranchNo bit are already
        /// set and the result stays InAllStock.
        /// </summary>
        DBranch = BranchNo,
        DistBranch = BranchNo,
        DataAuthority = BranchNo,
        Partner = BranchNo,
        S = BranchNo,
        SHOP = BranchNo,
        SC_CURRENT_BRANCH = BranchNo,
        SF_BRANCH_NO_BRANCHNO_NAME = BranchNo,
        cf_input_shopno = BranchNo,
        cf_input_shoptype = BranchNo,
        门店机构档案 = BranchNo,
        StockBranch = StockNo,
        仓库查找 = StockNo,
        仓库编码 = StockNo,
        CUINFO = Custom,
        CUST = Custom,
        CUSTOMER_QUERY = Custom,
        SUPP = Supply,
        SupplierList = Supply,
        PaySupply = Supply,
        供应商档案 = Supply,
        ClsCode = ClsNo,
        SF_ITEM_GRANT_CLS = ClsNo,
        PpCode = BrandNo,
        SF_ITEM_GRANT_BRAND = BrandNo,
        /// <summary>
        /// Default is ItemNo (0), the same as default(SearchCodeFlag).
        /// </summary>
        Default = ItemNo,
        /// <summary>
        /// PAYWAY, Payment, V and wayOfPayment are InGRPayWay (86), not PayWay (23) or PosPayWay
        /// (21).
        /// </summary>
        PAYWAY = InGRPayWay,
        Payment = InGRPayWay,
        V = InGRPayWay,
        wayOfPayment = InGRPayWay,
        /// <summary>
        /// CardId and VipCardAll are CardID (44); VipStartDate and VipEndDate are BeginDate (47)
        /// and EndDate (48).
        /// </summary>
        CardId = CardID,
        VipCardAll = CardID,
        VipStartDate = BeginDate,
        VipEndDate = EndDate,
        CheckInitSheet = CheckNo,
        SC_CHECK_NO = CheckNo,
        /// <summary>
        /// PurchaseOrder and POSheet are POListForPI (18); WholesaleOrder is SSListForSO (19).
        /// </summary>
        PurchaseOrder = POListForPI,
        POSheet = POListForPI,
        WholesaleOrder = SSListForSO,
        /// <summary>
        /// SaleSheet is InQBSelectYPSheetNO_New (96) and DISheet is ROSelectDISheetNO (71).
        /// </summary>
        SaleSheet = InQBSelectYPSheetNO_New,
        DISheet = ROSelectDISheetNO,
        DSP_AP = DOSelectAPSheetNO,
        PISheet = DOSelectPISheetNO,
        ProductMov_PI = DOSelectPISheetNO,
        ProductMov_DY = DOSelectDYSheetNO,
        ProductMov_MD = DOSelectMDSheetNO,
        SearchSheet = DISelectDOSheetNO,
        IMSheetMasterOut = DISelectDOSheetNO,
        /// <summary>
        /// Reason is BaseCodeOO (39), not BaseCodeIN (38).
        /// </summary>
        Reason = BaseCodeOO,
        /// <summary>
        /// POS and 默认POS are SearchForSysDefault (105), while SF_SYS_DEFAULT_NO is InBigBranch
        /// (78).
        /// </summary>
        POS = SearchForSysDefault,
        默认POS = SearchForSysDefault,
        SF_SYS_DEFAULT_NO = InBigBranch,
        // 查询框的附加写法（只用键盘、不显示按钮、只取编码、只取启用的）：不是类别，值为0，与类别合写时不改变类别
        ENABLED_ONLY = 0,
        /// <summary>
        /// These modifier names are 0, the identity for |, so Category|IsCloseKeyboard = 5|0 = 5;
        /// used alone, each equals ItemNo (0) and cannot be told apart from an item search.
        /// </summary>
        IsCloseEnglish = 0,
        IsCloseKeyboard = 0,
        NoButton = 0,
        // 调出分店（FrmSheetDI）写作 SearchBranch|SearchStock：分店查询（Branch）已含仓库，合写时不改变类别
        SearchStock = 0,
        /// <summary>
        /// SearchBranch|SearchStock = 1|0 = 1, BranchNo; OnlyCode and OnlyDirect likewise leave any
        /// category unchanged.
        /// </summary>
        OnlyCode = 0,
        OnlyDirect = 0,
    }
}

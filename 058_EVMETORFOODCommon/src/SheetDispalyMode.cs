namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 查看方式
    /// </summary>
    public enum SheetDispalyMode
    {
        /// <summary>
        /// 仅看汇总
        /// </summary>
        Sum,
        /// <summary>
        /// 仅看明细
        /// </summary>
        Detail = 2,
        /// <summary>
        /// 汇总+ 明细
        /// </summary>
        Standard = 1,
    }

    /// <summary>
    /// 单据状态
    /// </summary>
    public enum SheetState
    {
        /// <summary>
        /// 新单
        /// </summary>  
        New,
        /// <summary>
        /// 保存
        /// </summary>
        Save,
        /// <summary>
        /// 审核
        /// </summary>
        Approve,

        // 单据基类各部分沿用的写法，取值同上面对应的状态
        /// <summary>新单</summary>
        Init = New,
        Add = New,
        /// <summary>已保存、可修改</summary>
        Edit = Save,
        /// <summary>已审核，只能查看</summary>
        View = Approve,
        // 线B Modules 各单据窗体的写法：未保存/新单 = New，已保存未审 = Save，已审（锁定、查看）= Approve
        AddNew = New,
        Create = New,
        None = New,
        Null = New,
        Unlock = New,
        Saved = Save,
        Modify = Save,
        Update = Save,
        NotApprove = Save,
        Approved = Approve,
        Check = Approve,
        Confirm = Approve,
        Lock = Approve,
        Read = Approve,
        Review = Approve,
        Verified = Approve,
        Verify = Approve,
    }

    /// <summary>
    /// 单据交易类型
    /// </summary>
    public enum SheetTransNo
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        None=-1,
        /// <summary>
        /// 采购收货
        /// </summary>
        PI,
        /// <summary>
        /// 销售发货
        /// </summary>
        SO,
        /// <summary>
        /// 销售退货
        /// </summary>
        RI,
        /// <summary>
        /// 出库单
        /// </summary>
        OO,
        /// <summary>
        /// 入库单
        /// </summary>
        CR,
        /// <summary>
        /// 盘点单
        /// </summary>
        PD,
        /// <summary>
        /// 配货单
        /// </summary>
        FB,
        /// <summary>
        /// 收货申请单
        /// </summary>
        RP,
        /// <summary>
        /// 发货申请单（补货申请单）
        /// </summary>
        AP,
        /// <summary>
        /// 预约单
        /// </summary>
        DY,
        /// <summary>
        /// 发货单
        /// </summary>
        DO,
        /// <summary>
        /// 收货单
        /// </summary>
        DI,
        /// <summary>
        /// 调账单
        /// </summary>
        CF,
        /// <summary>
        /// 采购单
        /// </summary>
        BO,
        /// <summary>
        /// 支出单
        /// </summary>
        BA,
        /// <summary>
        /// 补单单
        /// </summary>
        RO,
        /// <summary>
        /// 盘点镜像单
        /// </summary>
        PX,
        /// <summary>
        /// 移库单
        /// </summary>
        MD,
        /// <summary>
        /// 借款单
        /// </summary>
        JK,
        /// <summary>
        /// 冲单
        /// </summary>
        CH,
        /// <summary>
        /// 拥配单
        /// </summary>
        YP,
        /// <summary>
        /// 客服单
        /// </summary>
        CS,
        /// <summary>
        /// 购销单
        /// </summary>
        PS,
        /// <summary>
        /// 无单据（未指定）、无效：同未知类型
        /// </summary>
        NO_Data = None,
        Invalid = None,
        // The sheet kinds below are named by the sheet base, the item picker and the lists
        // without a value above. They follow, one value each, so each stays distinct and a
        // sheet of one of the kinds above never takes their branches; the name is what
        // ToString() hands to the queries.
        AllSheetTransNo = PS + 1,
        BI_POM,
        CHECK,
        CHECK_Direct_Post,
        CHECK_GS,
        ConsumeRecord,
        FitPriceMendParm,
        FitStockSave,
        PGS,
        POM,
        SI_Direct_Post,
        SI_Exchange_Post,
        SI_Promote_Post,
        SI_Return_Post,
        SUPPLIER_RETURN,
        StockCheck,
        StockCheckByLotno,
        TransDispatchRequestImport,
        WM_Acceptance,
        WM_DIRECT_MOV,
        WM_RALVIBEX_MOV,
        WM_ShortAcceptance,
        WposSale,
        采购订单,
        配货订单,
        报损单,
        批发销售订单,
        批发退货单,
        盘点单,
        商品领用单,
        退库领用单,
        商品调拨单,
        商品返还单,
        商品拣货单,
        室内请购单,
    }
}

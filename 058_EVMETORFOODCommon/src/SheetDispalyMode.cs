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
        PS  
    }
}

/*
 * Gives each menu, sub-menu and function picture a fixed number, and a Description attribute that
 * carries its Chinese display text. Values are grouped by module: the module entry takes a
 * multiple of ten, and its functions take the numbers just above it, so Vip = 20 is followed by
 * Vip_BaseInfo = 21 through Vip_SaleRpt = 29. The integer value of a member is therefore enough to
 * tell which module it belongs to. NONE = 0 and Refresh = 1 sit outside every module.
 */
using System.ComponentModel;

namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 图片模式
    /// 1,2,3级菜单共用
    /// </summary>
    public enum ImageModel
    {
        /// <summary>
        /// Zero is the default value of the enum, so an ImageModel field that is never set reads as
        /// NONE.
        /// </summary>
        [Description("无")]
        NONE = 0,

        /// <summary>
        /// Refresh sits below 10, so integer division by ten puts it in no module group.
        /// </summary>
        [Description("刷新")]
        Refresh = 1,

        #region 零售

        /// <summary>
        /// Module entry for retail. Its functions follow as 11 to 19, which fills every slot of the
        /// group.
        /// </summary>
        [Description("零售")]
        Mivotor = 10,

        [Description("零售小票")]
        Mivotor_PosSale = 11,

        [Description("零售流水单")]//零售流水
        Mivotor_Saleflow = 12,

        [Description("操作员账")]
        Mivotor_OperAcount = 13,

        [Description("日流水汇总表")]//日零售流水汇总
        Mivotor_SaleSummary = 14,

        [Description("日时段汇总表")]//每日按分类按时间段统计(销售数据分析)
        Mivotor_SaleSumTime = 15,

        [Description("营业员流水日结表")]//营业员流水和每日营业员汇总
        Mivotor_SalerSummary = 16,

        [Description("打印格式设置")]
        Mivotor_PrintSet = 17,

        /// <summary>
        /// The discount rounding options for this setting are the pos_dct_max list in
        /// GPubClass.GetComboTableData, which stores the codes 0, 0.1, 1.0, 0.05 and 0.5 as
        /// strings.
        /// </summary>
        [Description("系统设置")]//MAX_POS_DCT 最大优惠折让 0.1抹掉角以下的金额 1.0抹掉元以下的金额
        Mivotor_SetUp = 18,

        [Description("设备设置")]
        Mivotor_DeviceSet = 19,

        #endregion

        #region 会员

        /// <summary>
        /// Module entry for members. Its functions take 21 to 29 below it.
        /// </summary>
        [Description("会员")]
        Vip = 20,

        [Description("会员档案")]
        Vip_BaseInfo = 21,

        [Description("会员补卡")]
        Vip_ChangeCard = 22,

        [Description("会员储值卡充值")]
        Vip_SaveAmtAdd = 23,

        [Description("会员积分兑换信息设置")]
        Vip_GiftInfo = 24,

        [Description("会员积分兑换凭证单")]
        Vip_GiftRalvibex = 25,

        #region 未使用

        [Description("会员次卡充值")]
        Vip_SaveProjectAdd = 26,

        #endregion

        [Description("会员积分转储值卡")]
        Vip_JfToSav = 27,

        #region 未使用

        [Description("会员积分补偿单")]
        Vip_JfAdd = 28,

        #endregion

        [Description("会员消费流水单")]
        Vip_SaleRpt = 29,

        #endregion

        #region 库存管理

        /// <summary>
        /// Module entry for stock management. Its functions take 31 to 38.
        /// </summary>
        [Description("库存管理")]
        Stm = 30,

        [Description("库存盘点初始化")]
        Stm_PDInit = 31,

        [Description("库存明细单")]
        Stm_SheetCR = 32,

        [Description("库存盘点单")]
        Stm_SheetPD = 33,

        [Description("库存计划单")]
        Stm_SheetOO = 34,

        [Description("库存盘点及盈亏统计表")]
        Stm_PDRpt = 35,

        [Description("进销存统汇总表")]
        Stm_StockRpt = 36,

        [Description("每日其他收发汇总表")]
        Stm_OtherStockRpt = 37,

        [Description("品牌日进销存异常流水详单")]
        Stm_ExcepStockRpt = 38,

        #endregion

        #region 调拨管理

        /// <summary>
        /// Module entry for transfer management. Its functions take 41 to 47.
        /// </summary>
        [Description("调拨管理")]
        Dcm = 40,

        [Description("总部配货单")]
        Dcm_SheetDy = 41,

        [Description("批发出货单")]
        Dcm_SheetAP = 42,

        [Description("调拨入库单")]
        Dcm_SheetDI = 43,

        [Description("调拨出库单")]
        Dcm_SheetDO = 44,

        [Description("收货确认")]
        Dcm_ApproveBranch = 45,

        #region 未使用
        [Description("调拨商品加成统计表")]
        Dcm_BranchAddRpt = 46,
        #endregion

        [Description("调拨统计表")]
        Dcm_DRpt = 47,

        #endregion

        #region 加工管理

        [Description("加工管理")]
        Fim = 50,

        [Description("加工单")]
        Fim_SheetAO = 51,

        [Description("加工汇总表")]
        Fim_AOSummary = 52,

        #endregion

        #region 批发管理

        /// <summary>
        /// Module entry for wholesale. Its functions take 61 to 68.
        /// </summary>
        [Description("批发管理")]
        Wsm = 60,

        [Description("客户信息")]
        Wsm_CustInfo = 61,

        [Description("批发订货单")]
        Wsm_SheetSO = 62,

        [Description("批发退货单")]
        Wsm_SheetRI = 63,

        [Description("批发统计表")]
        Wsm_Summary = 64,

        [Description("往来客户流水表")]
        Wsm_CustSummary = 65,

        [Description("往来客户对账表")]
        Wsm_CustAmt = 66,

        [Description("应收应付款表")]
        Wsm_SheetRP = 67,

        [Description("单据统计表")]
        Wsm_OperSummary = 68,

        #endregion

        #region 采购管理
        /// <summary>
        /// The purchasing module has a single function below it, Pur_SheetPI = 71.
        /// </summary>
        [Description("采购管理")]
        Pur = 70,

        [Description("采购入库单")]
        Pur_SheetPI = 71,
        #endregion

        #region 系统管理

        /// <summary>
        /// Module entry for system management. Its functions take 91 to 94.
        /// </summary>
        [Description("系统管理")]
        Sys = 90,

        [Description("日程提示")]
        Sys_DayAlert = 91,

        [Description("系统消息")]
        Sys_Notice = 92,

        [Description("操作员日志")]
        Sys_OperLog = 93,

        [Description("关于")]
        Sys_About = 94,

        #endregion
    }
}

using System;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public delegate void RefreshHandler(object sender, EventArgs e);

    /// <summary>
    /// Values group by tens per module: the module entry itself ends in 0 and its screens follow,
    /// e.g. Vip 20, Vip_BaseInfo 21.
    /// </summary>
    public enum ImageModel
    {
        NONE = 0,       //初始
        Refresh = 1,    //刷新

        Mivotor = 10,       //零散
        Mivotor_PosSale = 11,        //前台销售
        Mivotor_Saleflow = 12,       //销售流水账
        Mivotor_OperAcount = 13,     //交接记录
        Mivotor_SaleSummary = 14,    //销售汇总表
        Mivotor_SaleSumTime = 15,    //时段汇总表
        Mivotor_SalerSummary = 16,   //营业员销售情况表
        Mivotor_PrintSet = 17,       //收银打印设置
        Mivotor_SetUp = 18,          //消费设置
        Mivotor_DeviceSet = 19,      //外围设备设置
        /// <summary>
        /// Numbers 95 and 96 lie in the Sys range above 90, though they belong to the Mivotor screens;
        /// grouping by tens does not hold for them.
        /// </summary>
        Mivotor_TicSale = 95,        //销售票
        Mivotor_TicRet = 96,         //退货票

        Vip = 20,
        Vip_BaseInfo = 21,
        Vip_ChangeCard = 22,     //会卡更换
        Vip_SaveAmtAdd = 23,
        Vip_GiftInfo = 24,
        Vip_GiftRalvibex = 25,
        Vip_SaveProjectAdd = 26,
        Vip_JfToSav = 27,
        Vip_JfAdd = 28,
        Vip_SaleRpt = 29,

        Stm = 30,
        Stm_PDInit = 31,         //盘点初始化
        Stm_SheetCR = 32,        //柜台调价单
        Stm_SheetPD = 33,        //盘点单
        Stm_SheetOO = 34,        //其他出库
        Stm_PDRpt = 35,          //盘点统计表
        Stm_StockRpt = 36,       //库存期初明细表
        Stm_OtherStockRpt = 37,  //商品调价明细表
        Stm_ExcepStockRpt = 38,  //异常提示：考虑电子标签盘点时，遗漏没有盘点的商品。
        /// <summary>
        /// Value 97 also lies in the Sys range, though it belongs to the Stm screens.
        /// </summary>
        Stm_TranStock = 97,      //库内转换

        Dcm = 40,
        Dcm_SheetDy = 41,
        Dcm_SheetAP = 42,
        Dcm_SheetDI = 43,
        Dcm_SheetDO = 44,
        Dcm_ApproveBranch = 45,
        Dcm_BranchAddRpt = 46,
        Dcm_DRpt = 47,

        Fim = 50,
        Fim_SheetAO = 51,
        Fim_AOSummary = 52,

        Wsm = 60,
        Wsm_CustInfo = 61,
        Wsm_SheetSO = 62,
        Wsm_SheetRI = 63,
        Wsm_Summary = 64,
        Wsm_CustSummary = 65,
        Wsm_CustAmt = 66,
        Wsm_SheetRP = 67,
        Wsm_OperSummary = 68,

        Pur = 70,
        Pur_SheetPI = 71,

        /// <summary>
        /// The numbers 95 to 97 are already taken, so new Sys entries must avoid them.
        /// </summary>
        Sys = 90,
        Sys_DayAlert = 91,       //日常提示
        Sys_Notice = 92,         //通知公告
        Sys_OperLog = 93,        //操作日志
        Sys_About = 94,          //关于
    }
}

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Stored as a byte; General is 0 for a plain item.
    /// </summary>
    public enum SaleFlowItemSaleType : byte
    {
        General = 0,
        IsPackage = 1,
        AsPackage = 2,
        Premium = 3,
        /// <summary>
        /// 正常
        /// </summary>
        ZhengChang = 4,
        /// <summary>
        /// 退货
        /// </summary>
        TuiHuo = 5,
        /// <summary>
        /// 销售中
        /// </summary>
        SoldOut = 6,
        /// <summary>
        /// 流水子项
        /// </summary>
        FlowBabyItem = 7,
        /// <summary>
        /// 流水主项
        /// </summary>
        FlowMainItem = 8
    }
}

namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 销售清单中单品的销售类型
    /// </summary>
    public enum SaleFlowItemSaleType : byte
    {
        /// <summary>
        /// 常规品项
        /// </summary>
        General = 0,
        /// <summary>
        /// 套餐品项
        /// </summary>
        IsPackage = 1,
        /// <summary>
        /// 套餐明细
        /// </summary>
        AsPackage = 2,
        /// <summary>
        /// 加购品项
        /// </summary>
        Premium = 3,
        /// <summary>
        /// 折扣行
        /// </summary>
        DiscountItem = 4
    }
}

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    /// <summary>
    /// Backed by byte, so values must stay within 0 to 255.
    /// </summary>
    public enum SaleFlowItemSaleType:byte {
        /// <summary>
        /// 正常销售
        /// </summary>
        General=0,
        /// <summary>
        /// 组成半成品时生成的BOM商品
        /// </summary>
        IsPackage,
        /// <summary>
        /// 半成品
        /// </summary>
        AsPackage,
        /// <summary>
        /// 附加项目
        /// </summary>
        Premium
    }
}

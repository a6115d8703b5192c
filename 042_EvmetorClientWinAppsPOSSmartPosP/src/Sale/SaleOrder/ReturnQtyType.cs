namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 退菜时强制退库存分类
    /// </summary>
    public enum ReturnQtyType
    {
        /// <summary>
        /// 退销售数量
        /// </summary>
        ReturnSaleQty = 0,
        /// <summary>
        /// 退cformula1中存储的数量
        /// </summary>
        ReturnQuantity = 1,
        Origin = 2,
        Transfer = 3,
        整单退款 = 4,
        尾单补差 = 5,
    }
}

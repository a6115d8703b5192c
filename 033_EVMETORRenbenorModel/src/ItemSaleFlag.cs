namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 商品的销售标志（t_bd_item_info.sale_flag）：2 为淘汰停售，单据不许再做
    /// </summary>
    public enum ItemSaleFlag
    {
        NO = 2
    }
}

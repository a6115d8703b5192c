namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 选择商品类型
    /// </summary>
    public enum ItemSelectType
    {
        /// <summary>
        /// 选择的值
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 显示类别
        /// </summary>
        ItemCls,
        /// <summary>
        /// 显示品牌
        /// </summary>
        ItemBrand,
        /// <summary>
        /// 显示供应商
        /// </summary>
        ItemSupcust,
        /// <summary>
        /// 显示所有
        /// </summary>
        ItemAll,
        // 选商品窗体的写法，取值同上
        None = NONE,
        Cls = ItemCls,
        Brand = ItemBrand,
        Supcust = ItemSupcust,
        All = ItemAll,
        Null = NONE,
        Full = ItemAll,
        // 线B商品列表的写法
        SelCls = ItemCls,
        SelBrand = ItemBrand,
        SelSupcust = ItemSupcust,
        // 盘点下传（盘点基础设置）的写法：全部、类别、品牌，及库存大于零的商品
        STP_NORMAL = ItemAll,
        STP_ITEM_ANY_CLS = ItemCls,
        STP_ITEM_BRAND = ItemBrand,
        STP_GREATERTHANZERO = 5,
        // 线B盘点基础设置（FrmStmPDInit）的写法
        ChooseItemCls = ItemCls,
        ChooseItemBrand = ItemBrand,
        AllItemInfo = ItemAll,
    }

}

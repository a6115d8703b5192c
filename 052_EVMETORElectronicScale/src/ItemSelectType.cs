namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 选择的类型
    /// </summary>
    public enum ItemSelectType
    {
        /// <summary>
        /// 不按类别查询
        /// </summary>
        NONE,
        /// <summary>
        /// 按商品类别查询
        /// </summary>
        ItemCls,
        /// <summary>
        /// 品牌
        /// </summary>
        ItemBrand,
        /// <summary>
        /// 供应商
        /// </summary>
        ItemSupcust,
        /// <summary>
        /// 全部商品
        /// </summary>
        ItemAll
    }
}

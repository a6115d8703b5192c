namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 单表数据录入模块类型
    /// </summary>
    public enum BaseCodeType
    {
        /// <summary>
        /// 其他
        /// </summary>
        BaseCode,
        /// <summary>
        /// 季节档案
        /// </summary>
        Season,
        /// <summary>
        /// 材质档案
        /// </summary>
        Material,
        /// <summary>
        /// 类编码档案
        /// </summary>
        Class,
        /// <summary>
        /// 类品牌档案
        /// </summary>
        Brand,
        /// <summary>
        /// 财务往来档案
        /// </summary>
        Financials,
        /// <summary>
        /// 客户区域编码档案
        /// </summary>
        CustomerArea,
        /// <summary>
        /// 供应商区域编码档案
        /// </summary>
        SupplierArea
    }
}

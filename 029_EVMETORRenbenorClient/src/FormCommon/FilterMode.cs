namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 过滤模式
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 供应商
        /// </summary>
        Supplier=1,
        /// <summary>
        /// 类别
        /// </summary>
        Cls=2,
        /// <summary>
        /// 品牌整理
        /// </summary>
        Brand = 3,
        // 单据窗体的其他写法
        All = None,
        SupplierNo = Supplier
    }
    
}

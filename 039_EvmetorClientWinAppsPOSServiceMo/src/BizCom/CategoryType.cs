namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 分类的类型
    /// </summary>
    public enum CategoryType : byte
    {
        /// <summary>
        /// 普通分类
        /// </summary>
        Common = 0,
        /// <summary>
        /// 系统保留的普通分类
        /// </summary>
        SystemCommon,
        /// <summary>
        /// 套餐分类
        /// </summary>
        Package,
        /// <summary>
        /// 特价商品分类
        /// </summary>
        SystemPackage,
        /// <summary>
        /// 推荐商品分类
        /// </summary>
        Recommended,



    }
}

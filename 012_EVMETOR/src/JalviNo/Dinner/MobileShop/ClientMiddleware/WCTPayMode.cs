namespace JalviNo.Dinner.MobileShop.ClientMiddleware
{
    /// <summary>
    /// 移动点菜的付款方式编号(与门店付款方式编号相同)
    /// </summary>
    public static class WCTPayMode
    {
        /// <summary>
        /// 现金
        /// </summary>
        public const string Cash = "00";
    }
}

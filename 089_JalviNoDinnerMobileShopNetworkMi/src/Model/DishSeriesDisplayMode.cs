namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 菜式系列展示方式
    /// </summary>
    public enum DishSeriesDisplayMode
    {
        /// <summary>
        /// 显示为原配置系列形式
        /// </summary>
        Original,
        /// <summary>
        /// 显示使用者自定义的系列形式
        /// </summary>
        Custom,
        /// <summary>
        /// 显示为菜谱形式
        /// </summary>
        Cookbook
    }
}

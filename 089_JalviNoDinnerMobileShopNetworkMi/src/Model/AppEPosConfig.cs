namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 搬菜配置
    /// </summary>
    public class AppEPosConfig
    {
        /// <summary>
        /// 开机检查移动端缓存状态
        /// </summary>
        public bool BootuCheckMobileCache { get; set; }

        /// <summary>
        /// 移动端搬菜缓存标记
        /// 这样的缓存,bucai 才需要做
        /// </summary>
        public string MobileCacheMark { get; set; }

    }
}

namespace JalviNo.Dinner.MobileShop.ClientService
{
    /// <summary>
    /// 移动POS客户端的全局设置
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// 平板菜品图片目录（门店服务端设置；为空时用程序目录下的“菜品图片”）
        /// </summary>
        public static string PadDishImageDirectory { get; set; }
    }
}

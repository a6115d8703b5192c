namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen
{
    /// <summary>
    /// Values start at 1, so a default of 0 matches no mode.
    /// </summary>
    public enum DoubleScreenModel
    {
        /// <summary>
        /// 全屏模式
        /// </summary>
        FullScreenModel = 1,       

        /// <summary>
        /// 列表模式
        /// </summary>
        ListModel = 2,

        /// <summary>
        /// 只有菜品：菜品列表占满全屏（FullScreenModel 的另一名称）
        /// </summary>
        只有菜品 = FullScreenModel
    }
}

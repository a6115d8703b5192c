namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    /// <summary>
    /// 数量常量
    /// </summary>
    public static class NumberFormatUtils
    {
        /// <summary>
        /// 数量1
        /// </summary>
        public const decimal ONE = 1m;
    }
}

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print
{
    /// <summary>
    /// Has the same members and values as PrinterType, so keep both enums aligned.
    /// </summary>
    public enum PrinterTotalType
    {
        NONE = 0,
        /// <summary>
        /// TCP（网络）
        /// </summary>
        TCP = 1,
        /// <summary>
        /// 蓝牙
        /// </summary>
        BLUETOOTH,
        /// <summary>
        /// COM（串口）
        /// </summary>
        COM,
        /// <summary>
        /// LPT（并口）
        /// </summary>
        LPT,
        /// <summary>
        /// WIN（视窗）
        /// </summary>
        WIN,
        /// <summary>
        /// 云图捷（平板蓝牙打印机）
        /// </summary>
        YTJ
    }
}

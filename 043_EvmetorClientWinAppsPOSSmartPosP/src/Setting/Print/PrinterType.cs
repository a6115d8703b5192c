namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print
{
    /// <summary>
    /// TCP is fixed at 1, and the later members follow on from it. Insert new types only at the
    /// end.
    /// </summary>
    public enum PrinterType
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

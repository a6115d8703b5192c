namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print
{
    /// <summary>
    /// 视窗打印模式
    /// </summary>
    public enum WinPrintModel
    {
        /// <summary>
        /// 命令模式
        /// </summary>
        COMMAND = 0,
        /// <summary>
        /// 文档模式
        /// </summary>
        DOCUMENT = 1,
    }
}

namespace Microsoft.WinControls.Designers.PrintPraser
{
    /// <summary>
    /// 文档显示模式
    /// </summary>
    public enum DocumentDisplayMode
    {
        /// <summary>
        /// 浏览
        /// </summary>
        Browser,

        /// <summary>
        /// 打印
        /// </summary>
        Print
    }
}

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 大小转换模式
    /// </summary>
    public enum SizeZoomMode
    {
        /// <summary>
        /// 不变
        /// </summary>
        Auto,
        /// <summary>
        /// 缩小
        /// </summary>
        Reduce,
        /// <summary>
        /// 放大
        /// </summary>
        Enlarge
    }
}

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// 项分配模式
    /// </summary>
    public enum ItemFillMode
    {
        /// <summary>
        /// 固定
        /// </summary>
        Fixed,

        /// <summary>
        /// 自动分配
        /// </summary>
        Fill
    }
}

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

    /// <summary>
    /// Shape used to draw a tip marker: a flag or a circle.
    /// </summary>
    public enum TipStyle
    {
        /// <summary>
        /// 标妃
        /// </summary>
        Flag,

        /// <summary>
        /// 圆形
        /// </summary>
        Round
    }
}

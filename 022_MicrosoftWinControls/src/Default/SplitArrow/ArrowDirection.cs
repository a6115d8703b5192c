namespace Microsoft.WinControls.Default.SplitArrow
{
    /// <summary>
    /// 箭头方向
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// None draws no arrow.
        /// </summary>
        None,
        /// <summary>
        /// 垂直
        /// </summary>
        Vertical,
        /// <summary>
        /// 水平
        /// </summary>
        Horizontal
    }
}

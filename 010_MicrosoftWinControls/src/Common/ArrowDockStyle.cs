namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Side an arrow points to; None is the zero value, so an unset field means no arrow.
    /// </summary>
    public enum ArrowDockStyle
    {
        /// <summary>
        /// 不定义
        /// </summary>
        None,
        /// <summary>
        /// 箭头向上
        /// </summary>
        Top,
        TopLeft = Top,
        /// <summary>
        /// 箭头向下
        /// </summary>
        Bottom,
        /// <summary>
        /// 箭头向左
        /// </summary>
        Left,
        /// <summary>
        /// 箭头向右
        /// </summary>
        Right,
        /// <summary>
        /// 居中，不画侧边箭头（None 的另一名称）
        /// </summary>
        Center = None
    }
}

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// Current mouse drag state in the designer; None is the zero value, meaning no drag.
    /// </summary>
    public enum DragWorkMode
    {
        /// <summary>
        /// 无无操作
        /// </summary>
        None,
        /// <summary>
        /// 收藏元素
        /// </summary>
        CatchElements,
        /// <summary>
        /// 移动单个对象
        /// </summary>
        MoveOne,
        /// <summary>
        /// 移动多个对象
        /// </summary>
        MoveMutil,
        /// <summary>
        /// 调整尺寸
        /// </summary>
        Resize
    }
}

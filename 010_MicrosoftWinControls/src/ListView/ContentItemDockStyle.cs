namespace Microsoft.WinControls.Default.ListView
{
    public enum ContentItemDockStyle
    {
        /// <summary>
        /// 在左上面浮动
        /// </summary>
        Float_Left,
        /// <summary>
        /// 顶行，除掉左右
        /// </summary>
        Top,
        /// <summary>
        /// Top row subdivided into its left, centre and right positions.
        /// </summary>
        Top_Left,
        Top_Center,
        Top_Right,
        /// <summary>
        /// 其他位置都放在中间
        /// </summary>
        Center,
        /// <summary>
        /// 底部行
        /// </summary>
        Bottom,
        /// <summary>
        /// Bottom row subdivided into its left, centre and right positions.
        /// </summary>
        Bottom_Left,
        Bottom_Center,
        Bottom_Right,
        /// <summary>
        /// 中间区域
        /// </summary>
        Middle_Left,
        /// <summary>
        /// Right counterpart of Middle_Left in the middle area.
        /// </summary>
        Middle_Right,
    }
}

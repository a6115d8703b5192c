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
        Fill,

        /// <summary>
        /// 不分配（Fixed 的另一名称）
        /// </summary>
        None = Fixed,

        /// <summary>
        /// 按项宽（Fixed 的另一名称）
        /// </summary>
        WidthByItem = Fixed,
        Auto = Fixed,

        /// <summary>
        /// 以下为自动分配（Fill 的另一名称）
        /// </summary>
        FillItemWidth = Fill,
        GrowToWholeLine = Fill,
        Balance = Fill,
        AutoWithMaxLimit = Fill,
        Average = Fill,
        EqualDivision = Fill,
    }
}

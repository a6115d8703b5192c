namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 综合查询标识
    /// </summary>
    public enum ComSearchFlag
    {
        /// <summary>
        /// CombColor
        /// </summary>
        CombColor,
        /// <summary>
        /// CombItem
        /// </summary>
        CombItem,
        /// <summary>
        /// CombSize
        /// </summary>
        CombSize,
        /// <summary>
        /// CombGift
        /// </summary>
        CombGift
    }
}

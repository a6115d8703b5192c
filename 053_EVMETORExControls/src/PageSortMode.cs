namespace EVMETOR.ExControls
{
    public enum PageSortMode
    {
        /// <summary>
        /// 无排序
        /// </summary>
        NoSort,
        /// <summary>
        /// 全部页面排序
        /// </summary>
        AllPage,
        /// <summary>
        /// 本页排序
        /// </summary>
        ThisPage,
        /// <summary>
        /// 禁止排序（列头点击也不排序）
        /// </summary>
        Disabled,
    }
}

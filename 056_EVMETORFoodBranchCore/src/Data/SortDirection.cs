namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// 排序规则
    /// </summary>
    public enum SortDirection
    {
        /// <summary>
        /// Ascending sort direction (A to Z, oldest to newest)
        /// </summary>
        Asc,
        /// <summary>
        /// Descending sort direction (Z to A, newest to oldest)
        /// </summary>
        Desc,
    }
}

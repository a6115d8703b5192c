namespace EVMETOR.Renbenor.Common.Report
{
    /// <summary>
    /// 通用查询数据模型
    /// </summary>
    public class BaseQueryModel
    {

        /// <summary>
        /// 当前页
        /// </summary>
        /// <returns></returns>
        public int CurrentPage { get; set; }
        /// <summary>
        ///一页显示记录数
        /// </summary>
        /// <returns></returns>
        public int PageRowCount { get; set; }
        /// <summary>
        /// 排序列
        /// </summary>
        /// <returns></returns>
        public string SortBy { get; set; }
        /// <summary>
        /// 排序类型
        /// </summary>
        /// <returns>ASC或DESC</returns>
        public string SortDir { get; set; }


        /// <summary>
        /// 页总数
        /// </summary>
        /// <returns></returns>
        public int PageCount { get; set; }

        /// <summary>
        /// 记录数
        /// </summary>
        /// <returns></returns>
        public int RowCount { get; set; }
        /// <summary>
        /// 用于生成SQL的WHERE
        /// </summary>
        /// <returns>SQL的WHERE</returns>
        public string ToWhereClip()
        {
            // Always returns an empty string. PageCount and RowCount are plain stored values, not
            // computed from CurrentPage or PageRowCount.
            return string.Empty;
        }
    }


}

namespace Evmetor.Client.WinApps.POS.ServiceMode.Common
{
    /// <summary>
    /// 分页工具类
    /// </summary>
    public class PageModel
    {
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 每页显示数量
        /// </summary>
        public int PageSize { get; set; }
    }
}

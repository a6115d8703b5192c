namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// ItemViewModel
    /// </summary>
    public class ItemViewModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 异常原因
        /// </summary>
        public string ExceptionReason { get; set; }
    }
}

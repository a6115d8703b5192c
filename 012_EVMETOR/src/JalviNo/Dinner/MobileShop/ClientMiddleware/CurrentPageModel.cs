namespace JalviNo.Dinner.MobileShop.ClientMiddleware
{
    /// <summary>
    /// 分页结果:总行数与当前页的数据
    /// </summary>
    public class CurrentPageModel<TCount, TData>
    {
        public CurrentPageModel(TCount total, TData data)
        {
            Total = total;
            Data = data;
        }

        /// <summary>
        /// 总行数
        /// </summary>
        public TCount Total { get; set; }

        /// <summary>
        /// 当前页的数据
        /// </summary>
        public TData Data { get; set; }
    }
}

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// Para1 to Para3 are text; only D1 holds a numeric value.
    /// </summary>
    public class BusinessReptTempModel
    {
        /// <summary>
        /// 保存每天的日期，格式：yyyy-MM-dd星期几
        /// </summary>
        public string Para1 { get; set; }

        /// <summary>
        /// 当前日期增长量
        /// </summary>
        public string Para2 { get; set; }

        public string Para3 { get; set; }

        /// <summary>
        /// 开新台
        /// </summary>
        public decimal D1 { get; set; }
    }
}

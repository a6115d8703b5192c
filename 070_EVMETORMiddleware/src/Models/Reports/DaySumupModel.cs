using System;
namespace EVMETOR.Middleware.Models.Reports
{
    /// <summary>
    /// The day to summarize, plus the time window within that day that bounds the query.
    /// </summary>
    public class DaySumupModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime dt_date
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}

/*
 * Holds a query condition for NPop lookups: store and branch codes, a date range and paging. The
 * setters widen the range to whole days: StartDate keeps only the date part, and EndDate moves to
 * 23:59:59 of its day. StartTime and EndTime return both bounds as "yyyy-MM-dd HH:mm:ss" text.
 */
using System;
namespace SCM.MiddleWare.Models.NPop
{
    /// <summary>
    /// NPop查询条件模型
    /// </summary>
    public class NPopCondition
    {
        /// <summary>
        /// 店号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 分店号
        /// </summary>
        public string BranchCode { get; set; }
        /// <summary>
        /// 查询开始日期
        /// </summary>
        private DateTime _startTime = DateTime.MinValue;
        /// <summary>
        /// Both bounds start at DateTime.MinValue, so an unset bound formats as the minimum date.
        /// </summary>
        private DateTime _endTime = DateTime.MinValue;
        public string StartTime
        {
            get
            {
                return _startTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public string EndTime
        {
            get
            {
                return _endTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public DateTime StartDate
        {
            get
            {
                return _startTime;
            }
            set
            {
                // Drops the time of day, so an input at 15:30 becomes 00:00:00 of the same day.
                _startTime = value.Date;
            }
        }
        public DateTime EndDate
        {
            get
            {
                return _endTime;
            }
            set
            {
                // Any time on a given day becomes 23:59:59 of that day, with zero milliseconds.
                _endTime = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
            }
        }

        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string OrderBy { get; set; }
    }
}

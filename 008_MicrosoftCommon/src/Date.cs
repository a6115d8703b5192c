/*
 * Computes calendar boundaries from the local clock or from a given date: the start and end of a
 * week, the current and previous month, and the current year. Starts fall at midnight, and ends
 * are set to 23:59:59 with no fractional seconds. Month and year ends are found by stepping
 * forward one unit from the start and back one day. The week helpers count Monday as the first
 * day.
 */
using System;

namespace Microsoft.Common
{
    public class Date
    {
        /// <summary>
        /// 获取当前周第一天
        /// </summary>
        public static DateTime GetWeekFirstDay()
        {
            return GetWeekFirstDay(DateTime.Now);
        }

        /// <summary>
        /// 获取当前周最后一天
        /// </summary>
        public static DateTime GetWeekLastDay()
        {
            return GetWeekLastDay(DateTime.Now);
        }

        /// <summary>
        /// 获取本月开始时间
        /// </summary>
        public static DateTime GetMonthFirstDay()
        {
            // DateTime.Now is read once, so the year and month come from the same instant.
            DateTime _currentDate = DateTime.Now;
            int iYear = _currentDate.Year;
            int iMonth = _currentDate.Month;
            return new DateTime(iYear, iMonth, 1, 0, 0, 0);
        }

        /// <summary>
        /// 获取本月结束时间
        /// </summary>
        public static DateTime GetMonthLastDay()
        {
            DateTime _currentDate = GetMonthFirstDay();
            DateTime _nextMonthDate = _currentDate.AddMonths(1);

            // One month after the first, minus a day, lands on the last day whatever the month
            // length: a 30-day month gives day 30 and a 31-day month gives day 31.
            _nextMonthDate = _nextMonthDate.AddDays(-1);

            // Formatting to a string and parsing it back replaces the time part with 23:59:59.
            return DateTime.Parse(_nextMonthDate.ToString("yyyy-MM-dd 23:59:59"));
        }

        /// <summary>
        /// 获取上一月开始时间
        /// </summary>
        public static DateTime GetPreviousMonthFirstDay()
        {
            // AddMonths(-1) on the first of a month always lands on the first of the previous
            // month, and in January it crosses into the previous year.
            return GetMonthFirstDay().AddMonths(-1);
        }

        /// <summary>
        /// 获取上个月结束时间
        /// </summary>
        public static DateTime GetPreviousMonthLastDay()
        {
            DateTime _currentDate = GetPreviousMonthFirstDay();
            DateTime _nextMonthDate =_currentDate.AddMonths(1);

            _nextMonthDate=_nextMonthDate.AddDays(-1);

            return DateTime.Parse(_nextMonthDate.ToString("yyyy-MM-dd 23:59:59"));
        }

        /// <summary>
        /// 获取当前年开始时间
        /// </summary>
        public static DateTime GetYearFirstDay()
        {
            return new DateTime(DateTime.Now.Year,1,1,0,0,0);
        }

        /// <summary>
        /// 获取当前年度结束时间
        /// </summary>
        public static DateTime GetYearLastDay()
        {
            DateTime _nextYear = GetYearFirstDay();

            _nextYear = _nextYear.AddYears(1);
            _nextYear = _nextYear.AddDays(-1);

            return DateTime.Parse(_nextYear.ToString("yyyy-MM-dd 23:59:59"));
        }


        #region 通用获取

        /// <summary>
        /// 获取某一周的第一天(星期一开始为第一天)
        /// </summary>
        /// <param name="datetime">当前日期</param>
        public static DateTime GetWeekFirstDay(DateTime datetime)
        {
            int currentWeek = System.Convert.ToInt32(datetime.DayOfWeek);
            // DayOfWeek numbers Sunday as 0, so Sunday is mapped to 6 days after Monday: Wednesday
            // (3) goes back 2 days and Sunday goes back 6.
            currentWeek = (currentWeek == 0 ? 6 : currentWeek - 1);
            int dayspan = -1 * currentWeek;
            // Formatting to yyyy-MM-dd and appending 00:00:00 drops the time of day.
            return System.Convert.ToDateTime(datetime.AddDays(dayspan).ToString("yyyy-MM-dd") + " 00:00:00");
        }

        /// <summary>
        /// 获取某一周的最后一天(星期一开始为第一天)
        /// </summary>
        /// <param name="datetime">当前日期</param>
        public static DateTime GetWeekLastDay(DateTime datetime)
        {
            int currentWeek = System.Convert.ToInt32(datetime.DayOfWeek);
            // Sunday becomes 7 so that it is its own week end: Wednesday (3) moves forward 4 days
            // to Sunday, and Sunday moves 0.
            currentWeek = (currentWeek == 0 ? 7 : currentWeek);
            int dayspan = 7 - currentWeek;
            return System.Convert.ToDateTime(datetime.AddDays(dayspan).ToString("yyyy-MM-dd") + " 23:59:59");
        }
        #endregion
    }
}

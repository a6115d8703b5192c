/*
 * Describes a chart's time window and builds empty tables for it. Type picks the unit; BeginTime,
 * DurationCircle and MaxDefaultVal together yield EndTime unless an end was set, and the NextYear
 * properties shift that window by one year. GetEmptyDataTable turns the same window into one
 * string column per day, month or year.
 */
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models.BaseData;
using System;
using System.Data;

namespace EVMETOR.Food.Middleware.Models
{
    public class ChartsCommonArgs
    {
        /// <summary>
        /// 统计开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get
            {
                //当按小时，分钟，秒统计时不对开始时间进行处理
                if (Type == DateChosenType.Hour || Type == DateChosenType.Minute || Type == DateChosenType.Second)
                   return _beginTime;

                // For Day and coarser units the start is cut to midnight by formatting it as
                // yyyy-MM-dd and converting back, with default(DateTime) passed as the fallback;
                // 14:30 on some day becomes 00:00 that day.
                return _beginTime.ToString("yyyy-MM-dd").TryConvert<DateTime>(default(DateTime));
            }
            set
            {
                _beginTime = value;
            }
        }

        private DateTime _beginTime;
        /// <summary>
        /// 统计时长（天，月，年）
        /// </summary>
        public int DurationCircle { get; set; }

        /// <summary>
        /// 当一段日期的最大时间没由输入，那么会以此默认赋值
        /// </summary>
        public int MaxDefaultVal { get; set; }

        /// <summary>
        /// 是否存在统计截至时间
        /// </summary>
        public bool IsExistEndTime { get; set; }

        /// <summary>
        /// 统计截至时间
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                // An explicitly set end wins; null and DateTime.MinValue both count as unset.
                if (_endTime != null && _endTime != DateTime.MinValue)
                    return _endTime;

                // Without an explicit end, a duration outside 1..MaxDefaultVal yields null, so
                // MaxDefaultVal left at 0 turns every computed end off.
                if (Type == DateChosenType.None ||
                    DurationCircle <= 0 ||
                    DurationCircle > MaxDefaultVal)
                    return null;

                DateTime? time = null;

                // Second, Minute and Hour add the duration to the raw start and keep that exact
                // instant; any type not listed returns null.
                switch (Type) {
                    case DateChosenType.Second:
                        time = _beginTime.AddSeconds(DurationCircle);
                        break;
                    case DateChosenType.Minute:
                        time = _beginTime.AddMinutes(DurationCircle);
                        break;
                    case DateChosenType.Hour:
                        time = _beginTime.AddHours(DurationCircle);
                        break;
                    // Day and coarser units add to the midnight start and step back one second so
                    // the end is inclusive: a start of 14:30 on day D with DurationCircle 3 gives
                    // 23:59:59 on D+2.
                    case DateChosenType.Day:
                        time = BeginTime.AddDays(DurationCircle).AddSeconds(-1);
                        break;
                    case DateChosenType.Week:
                        time = BeginTime.AddDays(DurationCircle*7).AddSeconds(-1);
                        break;
                    case DateChosenType.Month:
                        time = BeginTime.AddMonths(DurationCircle).AddSeconds(-1);
                        break;
                    case DateChosenType.Year:
                        time = BeginTime.AddYears(DurationCircle).AddSeconds(-1);
                        break;
                }

                return time;
            }
            set
            {
                _endTime = value;
            }
        }

        private DateTime? _endTime;

        /// <summary>
        /// 下一年的开始时间
        /// </summary>
        public DateTime NextYearBeginTime
        {
            get
            {
                // Uses the raw start, so a time of day is kept even for Day or coarser types.
                return _beginTime.AddYears(1);
            }
        }

        /// <summary>
        /// 下一年截至时间
        /// </summary>
        public DateTime? NextYearEndTime
        {
            get
            {
                if (EndTime == null)
                    return null;
                return EndTime.Value.AddYears(1);
            }
        }

        /// <summary>
        /// 得到空的datatable结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetEmptyDataTable(string dateFormatExpression)
        {
            DataTable tabEmp = new DataTable();
            // Only Day, Month and Year add columns; any other Type returns a table with no
            // columns, and no rows are added in any case.
            if (Type == DateChosenType.Day)
            {
                //加载日期
                for (int day = 0; day < DurationCircle; day++)
                {
                    var timeShow = _beginTime.AddDays(day);
                    var columnValue = timeShow.ToString(string.IsNullOrEmpty(dateFormatExpression)?"MM-dd":dateFormatExpression);
                    // Repeated names are skipped, as when a dd format covers more than 31 days.
                    if (!tabEmp.Columns.Contains(columnValue))
                    {
                        DataColumn columnDate = new DataColumn(columnValue, typeof(string));
                        tabEmp.Columns.Add(columnDate);
                    }
                }
            }
            else if (Type == DateChosenType.Month)
            {
                // Columns default to the bare month number and are not checked for repeats, so
                // Columns.Add throws on a duplicate name, as when the default is used and
                // DurationCircle exceeds 12.
                for (int month = 0; month < DurationCircle; month++)
                {
                    var timeShow = _beginTime.AddMonths(month);
                    var columnValue = timeShow.Month.ToString();
                    if (!string.IsNullOrEmpty(dateFormatExpression))
                    {
                        timeShow = _beginTime.AddMonths(month);
                        columnValue = timeShow.ToString(dateFormatExpression);
                    }
                    DataColumn columnDate = new DataColumn(columnValue, typeof(string));
                    tabEmp.Columns.Add(columnDate);
                }
            }
            else if (Type == DateChosenType.Year)
            {
                //加载日期
                for (int month = 0; month < DurationCircle; month++)
                {
                    // One column per year number, counting from the start year.
                    var timeShow = _beginTime.AddYears(month);
                    var columnValue = timeShow.Year;
                    DataColumn columnDate = new DataColumn(columnValue.ToString(), typeof(string));
                    tabEmp.Columns.Add(columnDate);
                }
            }

            return tabEmp;
        }

        /// <summary>
        /// 统计类型
        /// </summary>
        public DateChosenType Type { get; set; }

        public string BranchNoStrings { get; set; }
    }
}

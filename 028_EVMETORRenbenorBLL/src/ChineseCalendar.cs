using System;
using System.Globalization;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// 农历日期：公历日期对应的农历月、日（闰月记作它所重复的那个月），用于按农历生日提醒。
    /// 超出农历可换算的范围时抛出 ChineseCalendarException。
    /// </summary>
    public class ChineseCalendar
    {
        private static readonly ChineseLunisolarCalendar Lunar = new ChineseLunisolarCalendar();

        public ChineseCalendar(DateTime date)
        {
            if (date < Lunar.MinSupportedDateTime || date > Lunar.MaxSupportedDateTime)
                throw new ChineseCalendarException("日期超出农历可换算的范围：" + date.ToString("yyyy-MM-dd"));
            int year = Lunar.GetYear(date);
            int month = Lunar.GetMonth(date);
            int leap = Lunar.GetLeapMonth(year);
            IsLeapMonth = leap > 0 && month == leap;
            ChineseYear = year;
            ChineseMonth = leap > 0 && month >= leap ? month - 1 : month;
            ChineseDay = Lunar.GetDayOfMonth(date);
        }

        public int ChineseYear { get; private set; }

        public int ChineseMonth { get; private set; }

        public int ChineseDay { get; private set; }

        public bool IsLeapMonth { get; private set; }
    }
}

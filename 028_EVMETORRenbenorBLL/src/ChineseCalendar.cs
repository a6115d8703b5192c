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

        /// <summary>
        /// 农历某年某月某日（isLeapMonth：该月之后的闰月）：Date 为它的公历日期，MonthMaxDay 为该农历月的天数；
        /// 该年没有这一天时 Date 为 DateTime.MinValue（年份为 1）。
        /// </summary>
        public ChineseCalendar(int year, int month, int day, bool isLeapMonth)
        {
            ChineseYear = year;
            ChineseMonth = month;
            ChineseDay = day;
            try
            {
                int leap = Lunar.GetLeapMonth(year);
                IsLeapMonth = isLeapMonth && leap == month + 1;
                int index = leap > 0 && (month >= leap || IsLeapMonth) ? month + 1 : month;
                MonthMaxDay = Lunar.GetDaysInMonth(year, index);
                Date = Lunar.ToDateTime(year, index, day, 0, 0, 0, 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                Date = DateTime.MinValue;
            }
        }

        /// <summary>
        /// 公历日期（由农历年月日构造时）。
        /// </summary>
        /// <summary>
        /// The lunar date of a day written as a date (lunar year, month and day), the form in which
        /// members' lunar birthdays are kept.
        /// </summary>
        public static DateTime GetLaunDay(DateTime date)
        {
            ChineseCalendar lunar = new ChineseCalendar(date);
            return new DateTime(lunar.ChineseYear, lunar.ChineseMonth, lunar.ChineseDay);
        }

        public DateTime Date { get; private set; }

        /// <summary>
        /// 该农历月的天数（由农历年月日构造时）。
        /// </summary>
        public int MonthMaxDay { get; private set; }

        public int ChineseYear { get; private set; }

        public int ChineseMonth { get; private set; }

        public int ChineseDay { get; private set; }

        public bool IsLeapMonth { get; private set; }
    }
}

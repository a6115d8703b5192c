/*
 * Decides whether a date is a member's birthday by comparing month and day only. When BthFlag is
 * "1", the stored Birthday is compared with the date directly. Otherwise the stored month and day
 * are treated as lunar values and compared with the date's position in the Chinese lunisolar
 * calendar. A null Birthday throws on .Value.
 */
using EVMETOR.Middleware.Models.Vip;
using System;
using System.Globalization;

namespace EVMETOR.Middleware.Utils
{
    /// <summary>
    /// 会员生日计算工具类
    /// </summary>
    public class MemberBirthUtil
    {
        /// <summary>
        /// 验证是否过了会员生日
        /// </summary>
        public static bool IsMemberBirth(DateTime date, VipMemberModel member)
        {
            if (member.BthFlag=="1")//如果是公历日期
                return member.Birthday.Value.Month == date.Month && member.Birthday.Value.Day == date.Day;
            else
            {//农历日期处理
                ChineseLunisolarCalendar cc = new System.Globalization.ChineseLunisolarCalendar();
                int birthMonth = member.Birthday.Value.Month;
                int birthDay = member.Birthday.Value.Day;
                int now_month = cc.GetMonth(date);
                int now_day = cc.GetDayOfMonth(date);
                int lunarYear = cc.GetYear(date);
                // In a leap year, month numbers from the leap month onward are lowered by one, so
                // the leap month matches the month it repeats. If GetLeapMonth returns 5, the leap
                // fourth month (5) becomes 4 and the fifth month (6) becomes 5.
                if (cc.IsLeapYear(lunarYear))
                {
                    int leap = cc.GetLeapMonth(lunarYear);
                    if (now_month >= leap)
                        now_month -= 1;
                }
                return birthMonth == now_month && birthDay == now_day;
            }
        }

        /// <summary>
        /// 验证是否过了会员生日
        /// </summary>
        public static bool IsMemberBirth(VipMemberModel member)
        {
            // Checks against the local current date.
            return IsMemberBirth(DateTime.Now, member);
        }
    }
}

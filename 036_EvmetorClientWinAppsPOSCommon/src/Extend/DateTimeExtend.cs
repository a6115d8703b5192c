/*
 * Helpers for elapsed-time measurement and Unix timestamps on DateTime. The ref overloads act as
 * lap timers: each call returns the time since beginTime and then moves beginTime to the given
 * instant.
 */
using System;

namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    public static class DateTimeExtend
    {
        public static double GetTotalMilliseconds(this DateTime datetime, ref DateTime beginTime)
        {
            var result = datetime - beginTime;
            // Advancing beginTime lets repeated calls measure successive intervals. Begin
            // 10:00:00.000 and now 10:00:01.500 return 1500, and the next lap starts at
            // 10:00:01.500.
            beginTime = datetime;
            return result.TotalMilliseconds;
        }

        public static double GetTotalMilliseconds(this DateTime datetime, string beginTime)
        {
            DateTime result;
            // Unparseable text falls back to DateTime.Now, so a receiver that is also Now yields a
            // value near zero instead of an error.
            if (!DateTime.TryParse(beginTime, out result))
            {
                result = DateTime.Now;
            }
            return (datetime - result).TotalMilliseconds;
        }

        public static double GetTotalSeconds(this DateTime datetime, string beginTime)
        {
            DateTime result;
            if (!DateTime.TryParse(beginTime, out result))
            {
                result = DateTime.Now;
            }
            return (datetime - result).TotalSeconds;
        }

        public static double GetTotalSeconds(this DateTime datetime, ref DateTime beginTime)
        {
            var result = datetime - beginTime;
            beginTime = datetime;
            return result.TotalSeconds;
        }

        public static long ToTimeSpanSecond(this DateTime dateTime)
        {
            DateTime currentTimeSeconds = dateTime;
            currentTimeSeconds = currentTimeSeconds.ToUniversalTime();
            // 621355968000000000 is the tick count of 1970-01-01 00:00 UTC, and a second has
            // 10,000,000 ticks, so this returns Unix seconds truncated toward zero.
            // ToUniversalTime treats an Unspecified Kind as local time.
            return (currentTimeSeconds.Ticks - 621355968000000000L) / 10000000L;
        }
    }
}

/*
 * Small date and bill-number helpers. Server time and the highest usable flow number for a POS
 * come from GConn.ServerDal, and the earliest stored date comes from GConn.LocalDal. DateOffDays
 * passes the current time and GetMinDate to DateDiff to count the whole days between them.
 */
using System;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class OtherBll
    {
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerTime()
        {
            return GConn.ServerDal.GetServerTime();
        }
        /// <summary>
        /// 取时间最小是哪一天
        /// </summary>
        /// <returns></returns>
        public DateTime GetMinDate()
        {
            return GConn.LocalDal.GetMinDate();
        }

        /// <summary>
        /// 日期相差天数
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public long DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Stays 0 if anything in the try block throws, so a failure reads as "no difference".
            long dateDiff = 0;
            try
            {
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                // Duration makes the span non-negative, so argument order does not matter, and
                // Days truncates, e.g. a gap of 2 days 23 hours gives 2.
                TimeSpan ts = ts1.Subtract(ts2).Duration();
                dateDiff = ts.Days;
            }
            catch
            {
            }

            return dateDiff;
        }
        /// <summary>
        /// 当前日期与数据库中最小的日期相差天数
        /// </summary>
        /// <returns></returns>
        public long DateOffDays()
        {
            // Uses local DateTime.Now, so the count depends on the machine clock, not on
            // GetServerTime.
            return this.DateDiff(DateTime.Now, this.GetMinDate());
        }
        /// <summary>
        /// 获取POS机上最大可用单号
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public string GetMaxTodayFlowNo(string posId)
        {
            return GConn.ServerDal.GetMaxTodayFlowNo(posId);
        }
    }
}

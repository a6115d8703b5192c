/*
 * Fetches server time, the earliest local date and a flow number for a POS id from the data
 * layers, and computes whole-day gaps between two dates. DateOffDays puts the local minimum date
 * together with the machine clock to count the days between them.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 其他业务BLL
    /// </summary>
    public class OtherBll
    {
        public DateTime GetServerTime()
        {
            return GConn.ServerDal.GetServerTime();
        }

        public DateTime GetMinDate()
        {
            return GConn.LocalDal.GetMinDate();
        }

        /// <summary>
        /// 计算日期天数
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public long DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Any exception in the calculation is swallowed, and the result is then 0.
            long dateDiff = 0;
            try
            {
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                // Duration makes the result the same whichever argument comes first, and Days
                // truncates, so a gap of 69 hours gives 2.
                TimeSpan ts = ts1.Subtract(ts2).Duration();
                dateDiff = ts.Days;
            }
            catch
            {
            }
            return dateDiff;
        }
        /// <summary>
        /// 获取系统到最小日结日数
        /// </summary>
        /// <returns></returns>
        public long DateOffDays()
        {
            return DateDiff(DateTime.Now, GetMinDate());
        }

        /// <summary>
        /// 獲取流水號
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public string GetMaxTodayFlowNo(string posId)
        {
            return GConn.ServerDal.GetMaxTodayFlowNo(posId);
        }
    }
}

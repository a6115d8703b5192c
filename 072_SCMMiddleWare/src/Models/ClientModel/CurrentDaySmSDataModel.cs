/*
 * Tracks, for one day, how many times SMS has been executed for each mobile number.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 当日短信数据模型
    /// </summary>
    public class CurrentDaySmSDataModel
    {
        public CurrentDaySmSDataModel()
        {
            // Starts the list empty so entries can be added without a null check.
            MobileList = new List<ExcuteMobileInfo>();
        }
        /// <summary>
        /// 当日期
        /// </summary>
        public DateTime CurrentDay { get; set; }
        public IList<ExcuteMobileInfo> MobileList { get; set; }
    }
    /// <summary>
    /// One mobile number together with its execution count for the day.
    /// </summary>
    public class ExcuteMobileInfo
    {
        /// <summary>
        /// 执行次数
        /// </summary>
        public int ExecCount { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public  string Mobile { get; set; }
    }
}

/*
 * Holds one sleeping-member row: the member, when they last spent, and the number of days since.
 */
using System;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 沉睡会员数据查询返回模型
    /// </summary>
    public class SleepingMemberModel
    {
        public string member { get; set; }
        public DateTime LastTimeSpent { get; set; }
        public int IntervalDays { get; set; }
    }
}

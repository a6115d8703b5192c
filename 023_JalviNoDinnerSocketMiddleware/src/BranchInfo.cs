using System;

namespace JalviNo.Dinner.SocketMiddleware
{
    /// <summary>
    /// Plain data record for one branch. The three nullable begin/end pairs may each be absent, so
    /// a missing pair means no window, not midnight.
    /// </summary>
    public class BranchInfo
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 门店号，系统自动派分
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 停用标志0启用1停用
        /// </summary>
        public string stop_flag { get; set; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string branch_address { get; set; }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string tel { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public Guid guid { get; set; }
        /// <summary>
        /// 第一时间段开始
        /// </summary>
        public DateTime? beginTime1 { get; set; }
        /// <summary>
        /// 第一时间段结束
        /// </summary>
        public DateTime? EndTime1 { get; set; }
        /// <summary>
        /// 第二时间段开始
        /// </summary>
        public DateTime? beginTime2 { get; set; }
        /// <summary>
        /// 第二时间段结束
        /// </summary>
        public DateTime? EndTime2 { get; set; }
        /// <summary>
        /// 第三时间段开始
        /// </summary>
        public DateTime? beginTime3 { get; set; }
        /// <summary>
        /// 第三时间段结束
        /// </summary>
        public DateTime? EndTime3 { get; set; }
    }
}

using System;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Model
{
    /// <summary>
    /// 会员的当前余额、积分、券数与更新时间（MemberCacheMgr 用它刷新缓存的会员信息）
    /// </summary>
    public class MemberInfoMini
    {
        public string memberno { get; set; }

        public DateTime update_time { get; set; }

        /// <summary>
        /// 余额（由加密的 money 解出）
        /// </summary>
        public decimal amount { get; set; }

        public string money { get; set; }

        public decimal point { get; set; }

        /// <summary>
        /// 实收余额（由加密的 vch_realamount 解出）
        /// </summary>
        public decimal realamount { get; set; }

        public string vch_realamount { get; set; }

        public int ticketCount { get; set; }
    }
}

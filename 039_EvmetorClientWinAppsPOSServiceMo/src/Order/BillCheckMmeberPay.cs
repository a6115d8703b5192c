using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// 校验线上支付积分Model
    /// </summary>
    public class BillCheckMmeberPay
    {
        /// <summary>
        /// 会员账户数据
        /// </summary>
        public List<MmeberPayExt> Mmebers { get; set; }

        /// <summary>
        /// 消耗流水
        /// </summary>
        public List<PayFlow> PayFlows { get; set; } 
    }

    /// <summary>
    /// Member account snapshot used to check online points and stored-value payments.
    /// </summary>
    public class MmeberPayExt
    {
        /// <summary>
        /// 会员让ID
        /// </summary>
        public Int64 MemberId { get; set; }

        /// <summary>
        /// 会员账户积分
        /// </summary>
        public int MemberAccountScore { get; set; }

        /// <summary>
        /// 会员账户储值金额
        /// </summary>
        public decimal RemainSavingAmount { get; set; } 
    }
}

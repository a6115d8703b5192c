/*
 * Holds int_id, ch_typeno and three decimals: num_begin, num_deposit and num_rate. All are
 * virtual, and the decimals read as 0 when unset.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员类型储蓄
    /// </summary>
    [Serializable]
    public class VipTypeDepositModel
    {
        public virtual int int_id { get; set; }

        public virtual string ch_typeno { get; set; }

        public virtual decimal num_begin { get; set; }

        public virtual decimal num_deposit { get; set; }

        public virtual decimal num_rate { get; set; }
    }
}

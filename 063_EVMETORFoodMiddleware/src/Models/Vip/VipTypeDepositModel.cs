/*
 * One recharge-gift row for a member type: an id, a type number, and three decimals named
 * num_begin, num_deposit and num_rate. int_id is typed as a string.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 会员类型充值赠送实体
    /// </summary>
    [Serializable]
    public class VipTypeDepositModel
    {
        public virtual string int_id { get; set; }
        public virtual string ch_typeno { get; set; }
        public virtual decimal num_begin { get; set; }
        public virtual decimal num_deposit { get; set; }
        public virtual decimal num_rate { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智支付返回结果
    /// </summary>
    [Serializable]
    public class PayKeZhiResult
    {
        /// <summary>
        /// 支付订单ID
        /// </summary>
        public string kzPaySeq { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        public string payKey { get; set; }

        /// <summary>
        /// 实际支付明细，POS机做应付款计算时需要考虑扣减
        /// </summary>
        public IList<KeZhiPayDetails> payDetails { get; set; }
    
    }

    /// <summary>
    /// 科智支付明细
    /// </summary>
    [Serializable]
    public class KeZhiPayDetails 
    {
        /// <summary>
        /// 支付类型
        /// </summary>
        public string payMode { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public double fee { get; set; }

    }
}

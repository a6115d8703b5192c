using System;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智支付结算返回结果
    /// </summary>
    [Serializable]
    public class SettlementResult
    {
        /// <summary>
        /// 返回码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 返回说明
        /// </summary>
        public string msg { get; set; }

    }
}

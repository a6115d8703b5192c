using System;

namespace EVMETOR.Middleware.Models.DataTransfer
{
    /// <summary>
    /// 反结账实体类
    /// </summary>
    [Serializable]
    public class ReturnCheckoutModel
    {
        /// <summary>
        /// 反结账流水ID
        /// </summary>
        public int int_flowid { get; set; }
        /// <summary>
        /// 餐台帐单号
        /// </summary>
        public string ch_billno { get; set; }
        /// <summary>
        /// 反结账支付分录ID
        /// </summary>
        public string ch_payno { get; set; }
        /// <summary>
        /// 反结账状态
        /// </summary>
        public string ch_state { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime dt_operdate { get; set; }
    }
}

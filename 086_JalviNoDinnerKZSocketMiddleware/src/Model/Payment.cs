/*
 * Two data holders: DepositPay with a member number, a type, two decimal amounts and a date, and
 * Point, which inherits all of these and adds ch_payno.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// 储值支付
    /// </summary>
    public class DepositPay
    {
        public string vch_memberno { get; set; }
        public string ch_type { get; set; }
        public decimal amt { get; set; }
        public decimal present_amt { get; set; }
        public DateTime dt_operdate { get; set; }
    }
    /// <summary>
    /// 积分支付
    /// </summary>
    public class Point: DepositPay
    {
        public string ch_payno { get; set; }
    }
}

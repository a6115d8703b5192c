/*
 * Credit figures for a bill of lading, together with its chain master list. Two read-only
 * properties derive the remaining overdraft and the resulting credit balance from the stored
 * values.
 */
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    public class BillOfLading
    {
        public bool IsManageCredit { get; set; }
        public decimal Overdraft { get; set; }
        public decimal SurplusCredit { get; set; }
        public decimal UseOverdraft { get; set; }
        public decimal SurplusOverdraft
        {
            get
            {
                // Overdraft 500 with UseOverdraft 200 leaves 300. The result goes negative if more
                // overdraft was used than granted.
                return (Overdraft - UseOverdraft);
            }
        }
        public decimal WaitdeliveryMoney { get; set; }
        public decimal CreditBalance//到货后计算出来的信用额度
        {
            get
            {
                // Remaining credit plus remaining overdraft, minus money awaiting delivery:
                // SurplusCredit 1000, a SurplusOverdraft of 300 and WaitdeliveryMoney 400 give
                // 1000 + 300 - 400 = 900, and the result can go below zero.
                return this.SurplusCredit + this.SurplusOverdraft - this.WaitdeliveryMoney;
            }
        }

        public IList<ChainMasterModel> ChainList { get; set; }

    }
}

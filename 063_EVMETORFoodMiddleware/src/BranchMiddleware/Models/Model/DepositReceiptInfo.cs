/*
 * Holds one day's deposit receipt summary for a branch: the deposit received, a hand-entered
 * amount, the system amount, and a remark.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    /// <summary>
    /// 押金收付汇总信息
    /// </summary>
    public class DepositReceiptInfo
    {
        public DateTime BusinessDate { get; set; }
        public decimal DepositReceiptAmount { get; set; }
        public decimal HandAmt { get; set; }
        public decimal SystemAmount { get; set; }
        public string BranchNo { get; set; }
        public string Remark { get; set; }
    }
}

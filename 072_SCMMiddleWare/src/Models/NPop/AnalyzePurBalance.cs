/*
 * Purchase balance analysis result: a Total count and dated rows, each with a balance amount, a
 * paid amount and a discount amount.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzePurBalanceModel
    {
        public int Total { get; set; }

        public IList<AnalyzePurBalanceDetail> Rows { get; set; }
    }

    public class AnalyzePurBalanceDetail
    {
        public DateTime Btime { get; set; }

        public double BalanceAmt { get; set; }

        public double PaidAmt { get; set; }

        public double DisCountAmt { get; set; }
    }
}

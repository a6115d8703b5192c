/*
 * Member consumption result: a Total count and dated rows, each holding a member consumption
 * amount and a member paid amount.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeVipConsModel
    {
        public int Total { get; set; }

        public IList<AnalyzeVipConsDetail> Rows { get; set; }
    }

    public class AnalyzeVipConsDetail
    {
        public DateTime VipTime { get; set; }

        public double VipCosAmt { get; set; }

        public double VipPaidAmt { get; set; }
    }
}

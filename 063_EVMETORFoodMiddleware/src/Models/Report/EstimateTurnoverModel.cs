/*
 * Holds one estimated-turnover entry for a store and date: a flow id, the operator, the operation
 * time and the estimated amount. Both DateTime fields are non-nullable.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Report
{
    [Serializable]
    public class EstimateTurnoverModel
    {
        public int IntFlowid { get; set; }
        public string Operid { get; set; }
        public DateTime DtOper { get; set; }
        public decimal NumEstimateturnover { get; set; }
        public DateTime DtDate { get; set; }
        public string BranchNo { get; set; }
    }
}

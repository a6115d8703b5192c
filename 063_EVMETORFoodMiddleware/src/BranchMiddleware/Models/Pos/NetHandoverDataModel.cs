/*
 * Carries a handover's type, a text flag allowing cash entry, the entered cash amount and a memo.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class NetHandoverDataModel
    {
        public string HandoverType { get; set; }

        public string IsAllowInputCash { get; set; }

        public double InputCash { get; set; }

        public string Memo { get; set; }
    }
}

/*
 * Serializable pair linking a marketing plan number to a branch number.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    [Serializable]
    public class MarketingPlanBranchModel
    {
        public string MarketingPlanNo { get; set; }
        public string BranchNo { get; set; }
    }
}

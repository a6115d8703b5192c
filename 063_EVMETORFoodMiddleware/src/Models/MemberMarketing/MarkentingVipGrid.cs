/*
 * Wraps a list of MarketingTagVipModel rows named originalRows.
 */
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class MarkentingVipGrid
    {
        public List<MarketingTagVipModel> originalRows { get; set; }
    }
}

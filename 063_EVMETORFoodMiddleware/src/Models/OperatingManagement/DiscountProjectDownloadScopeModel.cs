/*
 * Links one branch to one discount project with a flag string.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DiscountProjectDownloadScopeModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }

        public virtual string ProjectNo { get; set; }

        public virtual string Flag { get; set; }
    }
}

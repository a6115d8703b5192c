/*
 * Links a promotion number to one branch, with Trans and Company strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class PromotionBranchModel
    {
        public virtual string Branchno { get; set; }
        public virtual string Promotionno { get; set; }
        public virtual string Trans { get; set; }
        public virtual string Company { get; set; }
    }
}

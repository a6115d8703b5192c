/*
 * Links a special-price entry, by its integer FlowId, to one branch, with Trans and Company
 * strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishSpecialBranchModel : BaseViewModel
    {
        public virtual int FlowId { set; get; }

        public virtual string BranchNo { set; get; }

        public virtual string Trans { get; set; }

        public virtual string Company { get; set; }
    }
}

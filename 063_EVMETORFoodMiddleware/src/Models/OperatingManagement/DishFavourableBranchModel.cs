/*
 * Links a favourable-price entry, by its integer FlowId, to one branch with a Trans string.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishFavourableBranchModel : BaseViewModel
    {
        public virtual int FlowId { set; get; }

        public virtual string BranchNo { set; get; }

        public virtual string Trans { get; set; }
    }
}

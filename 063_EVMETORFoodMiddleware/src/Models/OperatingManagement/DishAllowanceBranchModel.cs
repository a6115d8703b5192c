/*
 * Ties an allowance number to a branch with a Trans string, and holds further instances of the
 * same type in Branches, so one object can carry a set of branch rows.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishAllowanceBranchModel : BaseViewModel
    {
        public virtual IList<DishAllowanceBranchModel> Branches { set; get; }

        public virtual string AllowanceNo { set; get; }

        public virtual string BranchNo { get; set; }

        public virtual string Trans { set; get; }
    }
}

/*
 * Links a dish promotion sheet number to one branch, with Trans and Company strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishPromotionBranchModel : BaseViewModel
    {
        public virtual string SheetNo { set; get; }

        public virtual string BranchNo { set; get; }

        public virtual string Trans { get; set; }

        public virtual string Company { get; set; }
    }
}

/*
 * Holds one dish line of a present list: a GUID string and a flow id, the dish and spec, a decimal
 * quantity, and dish and unit names for display.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishPresentDetailsModel : BaseViewModel
    {
        public virtual string GuidId { get; set; }

        public virtual int FlowId { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal Qty { get; set; }

        public string DishName { get; set; }

        public string UnitName { get; set; }
    }
}

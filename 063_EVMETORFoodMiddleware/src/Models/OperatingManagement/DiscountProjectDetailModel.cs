/*
 * Carries one line of a discount project: the project and type it belongs to, an integer discount,
 * and type and series names for display.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DiscountProjectDetailModel : BaseViewModel
    {
        public virtual string ProjectNo { get; set; }

        public virtual string TypeNo { get; set; }

        public virtual int Discount { get; set; }

        public string TypeName { get; set; }

        public string SeriesName { get; set; }
    }
}

/*
 * Describes a discount project with a date range, a time-of-day window and per-weekday flags, plus
 * its detail lines and branch scope.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DiscountProjectModel : BaseViewModel
    {
        public virtual string ProjectNo { get; set; }

        public virtual string ProjectName { get; set; }

        public virtual DateTime BeginDate { get; set; }

        public virtual DateTime EndDate { get; set; }

        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual string DishFlag { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual int ServiceDiscount { get; set; }

        /// <summary>
        /// Sets ServiceDiscount to 100 instead of the int default of 0, and gives Details an empty
        /// list so detail lines can be added at once; Branches is not set and stays null until
        /// assigned.
        /// </summary>
        public DiscountProjectModel()
        {
            this.ServiceDiscount = 100;
            this.Details = new List<DiscountProjectDetailModel>();
        }
        public IList<DiscountProjectDetailModel> Details { get; set; }
        public IList<DiscountProjectDownloadScopeModel> Branches { get; set; }

        public string BranchNo { get; set; }

        public object BranchData { get; set; }//分店
    }
}

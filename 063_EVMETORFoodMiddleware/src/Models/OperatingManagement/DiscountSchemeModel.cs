/*
 * Describes a discount scheme: project number and name, member-related flags, a date range,
 * weekday flags, operator data and detail lines reusing DiscountProjectDetailModel. Unlike
 * DiscountProjectModel it does not derive from BaseViewModel and has no time-of-day fields.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    public class DiscountSchemeModel
    {
        public virtual string ProjectNo { get; set; }
        public virtual string ProjectName { get; set; }
        public string MemType { get; set; }
        public string MemDay { get; set; }
        public string MemberDay { get; set; }
        public string StopFlag { get; set; }
        public virtual DateTime BeginDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual string DishFlag { get; set; }
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tues { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thurs { get; set; }
        public virtual string Friday { get; set; }
        public virtual string Sat { get; set; }
        public string OpearName { get; set; }
        public DateTime OpearDate { get; set; }
        public string mstart { get; set; }
        public string EnableBirthday { get; set; }
        public string FranchiseesNo { get; set; }
        public IList<DiscountProjectDetailModel> Details { get; set; }
        /// <summary>
        /// Only Details is initialized, to an empty list; strings stay null and the DateTime fields
        /// start at DateTime.MinValue until set.
        /// </summary>
        public DiscountSchemeModel()
        {
            Details = new List<DiscountProjectDetailModel>();
        }
    }
}

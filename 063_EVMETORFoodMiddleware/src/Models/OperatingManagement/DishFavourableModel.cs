/*
 * Describes a favourable price for one dish and spec over a date range and a time-of-day window,
 * with weekday flags, a state and operator data. It also carries display names, a branch list and
 * a string key built from FlowId.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishFavourableModel : BaseViewModel
    {
        public virtual int FlowId { get; set; }

        public virtual string DishNo { set; get; }

        public virtual string Spec { get; set; }

        public virtual decimal Price1 { get; set; }

        public virtual DateTime BeginDate { set; get; }

        public virtual DateTime EndDate { set; get; }

        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { set; get; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string State { get; set; }

        public virtual DateTime OperDate { get; set; }

        public virtual string OperId { get; set; }

        public decimal Amt { get; set; }

        public string OperName { get; set; }

        public string DishName { get; set; }

        public string UnitName { get; set; }

        public IList<DishFavourableBranchModel> Branches { get; set; }

        public string BranchNo { get; set; }

        public object BranchData { get; set; }

        /// <summary>
        /// Prefixes FlowId with DishTicket- to build a key typed as object: FlowId 12 gives
        /// DishTicket-12. Every entry whose FlowId is still 0 gives DishTicket-0, so keys differ
        /// only once FlowId is assigned.
        /// </summary>
        public object FlowIdKey
        {
            get
            {
                return "DishTicket-" + FlowId.ToString();
            }
        }
    }
}

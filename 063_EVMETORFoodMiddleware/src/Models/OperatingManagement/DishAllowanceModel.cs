/*
 * Describes an allowance for one dish and spec: a date range and time-of-day window, an Amount and
 * a Send value, weekday flags, a stop flag and operator data, with display fields and a branch
 * list added for views. EditInitModel fills an instance with defaults for an edit form and returns
 * the same object, and AllowanceKey joins three identifiers into one string.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishAllowanceModel : BaseViewModel
    {
        public virtual string AllowanceNo { set; get; }

        public virtual string AllowanceName { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual DateTime DateBegin { set; get; }

        public virtual DateTime DateEnd { set; get; }

        public virtual DateTime StartTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual decimal Send { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string StopFlag { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// Overwrites the fields in place and returns this, so it can be chained after new. The
        /// range runs from now to one month later, every weekday flag is Y, StopFlag is N and the
        /// time window spans midnight to 23:59. The times are parsed from fixed strings by
        /// Convert.ToDateTime, which uses the current culture.
        /// </summary>
        public DishAllowanceModel EditInitModel()
        {
            this.AllowanceNo = string.Empty;
            this.AllowanceName = string.Empty;            
            this.DateBegin = DateTime.Now;
            this.DateEnd = DateTime.Now.AddMonths(1);
            this.StartTime = Convert.ToDateTime("2016-01-01 00:00:00");
            this.EndTime = Convert.ToDateTime("2000-01-01 23:59:00");
            this.Mon = "Y";
            this.Tues = "Y";
            this.Wed = "Y";
            this.Thurs = "Y";
            this.Friday = "Y";
            this.Sat = "Y";
            this.Sun = "Y";
            this.StopFlag = "N";
            this.OperDate = DateTime.Now;

            return this;
        }

        public int RowId { get; set; }

        public virtual string DishName { get; set; }

        public virtual string UnitName { get; set; }


        /// <summary>
        /// 操作人员名称
        /// </summary>
        public virtual string OperatorName { set; get; }

        public IList<BranchInfoModel> Branches { get; set; } //门店列表

        public virtual decimal DishPrice { get; set; }

        public string BranchNos { get; set; }

        public object BranchData { get; set; }

        /// <summary>
        /// Joins AllowanceNo, DishNo and Spec with hyphens, turning null or empty parts into empty
        /// text but keeping both hyphens; for example A1, null and L give A1--L.
        /// </summary>
        public string AllowanceKey
        {
            get
            {
                string str = (string.IsNullOrEmpty(AllowanceNo) ? "" : AllowanceNo) + "-" +
                    (string.IsNullOrEmpty(DishNo) ? "" : DishNo) + "-" +
                    (string.IsNullOrEmpty(Spec) ? "" : Spec);
                return str;
            }
        }
    }
}

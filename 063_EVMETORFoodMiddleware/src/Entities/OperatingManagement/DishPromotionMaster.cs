/*
 * Holds one dish promotion sheet as a serializable BaseEntity: a dish number and spec, a decimal
 * Amt, a date range and a time range kept as separate DateTime pairs, one string per weekday, a
 * state with audit and operator details, and plan fields. Its SheetNo has the same name as the key
 * of DishPromotionBranch and DishPromotionDetail.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishPromotionMaster : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string SheetNo { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal Amt { get; set; }

        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual DateTime BeginDate { get; set; }

        public virtual DateTime EndDate { get; set; }

        public virtual string State { get; set; }

        public virtual string AuditorId { get; set; }

        /// <summary>
        /// AuditDate is the only nullable date here, so a sheet can exist with no audit date.
        /// </summary>
        public virtual Nullable<DateTime> AuditDate { get; set; }

        /// <summary>
        /// OperId and OperDate are the only properties here that carry the Readonly attribute.
        /// </summary>
        [Readonly]
        public virtual string OperId { get; set; }

        [Readonly]
        public virtual DateTime OperDate { get; set; }

        public virtual string Stop { get; set; }

        public virtual string Trans { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string Mode { get; set; }

        public virtual string PlanNo { get; set; }

        public virtual string PlanName { get; set; }

        #endregion
    }
}

/*
 * Defines a serializable discount project record over BaseEntity, holding a date range, a time
 * range and one string flag for each weekday from Sun to Sat. This file registers no column
 * mapping for it.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System;
    using EVMETOR.Food.Branch.Core.Data;

    [Serializable]
    public class DiscountProject : BaseEntity
    {
        public virtual string ProjectNo { get; set; }

        public virtual string ProjectName { get; set; }

        public virtual DateTime BeginDate { get; set; }

        public virtual DateTime EndDate { get; set; }

        /// <summary>
        /// BeginTime and EndTime are DateTime values rather than TimeSpan, so each one holds a full
        /// date alongside its time.
        /// </summary>
        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual string Dishflag { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }
    }
}

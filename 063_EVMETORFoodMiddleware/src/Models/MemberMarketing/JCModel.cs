/*
 * A plain data carrier with no logic. It gathers a ticket list, a project number and name, and
 * several limits. Dates appear both as nullable DateTime values (DateBegin, DateEnd) and as
 * separate strings, including MP-suffixed variants.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class JCModel
    {
        /// <summary>
        /// Not initialized, so it is null until assigned.
        /// </summary>
        public IList<TicketModel> ListTicketJC { get; set; }

        public string ProjectNo { get; set; }

        public string ProjectName { get; set; }

        public string status { get; set; }

        /// <summary>
        /// Nullable, so a missing date stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        public Nullable<DateTime> DateBegin { get; set; }

        public Nullable<DateTime> DateEnd { get; set; }

        public string action { get; set; }

        public string timePackageNO { get; set; }

        public string PlanSummary { get; set; }

        public string DateBeginMP { get; set; }

        public string DateEndMP { get; set; }

        public string StartTimeMP { get; set; }

        public string EndTimeMP { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string limitType { get; set; }

        /// <summary>
        /// A plain int, so it reads 0 when it is never set.
        /// </summary>
        public int UsageCount { get; set; }

        public Nullable<decimal> Amount { get; set; }

        public string timePackageName { get; set; }

        public string UseBranchNo { get; set; }

        public string UseBranchNo_value { get; set; }

        public string MarketingPlanNo { get; set; }

        public string MemberNO { get; set; }

        public string GUID { get; set; }
    }
}

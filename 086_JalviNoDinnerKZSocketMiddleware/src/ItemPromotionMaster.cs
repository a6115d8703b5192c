/*
 * Data holder for a sheet's header row: item, spec and amount, two DateTime begin/end pairs, state
 * and audit data, and one string per weekday.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemPromotionMaster
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string SheetNo { get; set; }
        public string ItemNo { get; set; }
        public string ItemSpec { get; set; }
        public decimal NumAmt { get; set; }
        public string PrompotionType { get; set; }
        /// <summary>
        /// DBegin/DEnd and SBegin/SEnd are non-nullable, so an unset value reads DateTime.MinValue
        /// rather than null; AuditDate is the only date here that can be null.
        /// </summary>
        public DateTime DBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime SEnd { get; set; }
        public string State { get; set; }
        public string Auditor { get; set; }
        public DateTime? AuditDate { get; set; }
        public string OperatorId { get; set; }
        public DateTime OperateDate { get; set; }
        public string StopFlag { get; set; }
        public string Trans { get; set; }
        /// <summary>
        /// Each weekday, starting with Sun, is its own string; the values they may take are not
        /// checked here.
        /// </summary>
        public string Sun { get; set; }
        public string Mon { get; set; }
        public string Tue { get; set; }
        public string Wed { get; set; }
        public string Thu { get; set; }
        public string Fri { get; set; }
        public string Sat { get; set; }
        public Guid Guid { get; set; }
    }
}

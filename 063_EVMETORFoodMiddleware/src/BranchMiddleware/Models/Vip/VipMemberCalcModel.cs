/*
 * Carries one set of member calculation settings for a type code (Typeno): string flags paired
 * with nullable integer multipliers, nullable date and time ranges, and counts. All properties are
 * virtual except isPlusProject and PMID, so a subclass can override only the virtual ones. Because
 * most numbers and dates are nullable, null means "never set", which is distinct from 0, and
 * readers must handle it.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    [Serializable]
    public class VipMemberCalcModel
    {
        public virtual string Typeno { get; set; }
        public virtual string AreaFlag { get; set; }
        public virtual string CalcBth { get; set; }
        /// <summary>
        /// Every System.Nullable&lt;int&gt; here reads as null until assigned, so arithmetic on it
        /// needs a null check or a default first.
        /// </summary>
        public virtual System.Nullable<int> CalcBthdayMul { get; set; }
        public virtual string CalcBthMoth { get; set; }
        public virtual System.Nullable<int> CalcBthmonMul { get; set; }
        public virtual string CalcDayflag { get; set; }
        public virtual System.Nullable<int> CalcDay { get; set; }
        public virtual System.Nullable<int> CalcDayMul { get; set; }
        public virtual string CalcWeekflag { get; set; }
        public virtual System.Nullable<int> CalcWeek { get; set; }
        public virtual System.Nullable<int> CalcWeekMul { get; set; }
        public virtual System.Nullable<decimal> Amount { get; set; }
        /// <summary>
        /// 优惠数量
        /// </summary>
        public virtual System.Nullable<int> INT_CALC { get; set; }
        public virtual System.Nullable<int> INT_CALC_TIME { get; set; }
        public virtual string SpecCalc { get; set; }
        public virtual Nullable<System.DateTime> Lastupdatetime { get; set; }
        public virtual string Timeflag { get; set; }
        /// <summary>
        /// TimeBegin, TimeEnd, DayBegin and DayEnd are each nullable, so either end of a range can
        /// be open.
        /// </summary>
        public virtual System.Nullable<System.DateTime> TimeBegin { get; set; }
        public virtual System.Nullable<System.DateTime> TimeEnd { get; set; }
        public virtual System.Nullable<int> TimeSectionMul { get; set; }
        public virtual string Dayflag { get; set; }
        public virtual System.Nullable<System.DateTime> DayBegin { get; set; }
        public virtual System.Nullable<System.DateTime> DayEnd { get; set; }
        public virtual System.Nullable<int> DateSectionMul { get; set; }
        /// <summary>
        /// This is non-virtual and non-nullable, so it is false by default and cannot be
        /// overridden.
        /// </summary>
        public bool isPlusProject { get; set; }

        public string PMID { get; set; }
    }
}

/*
 * Holds one store's sales performance for a period, set against an estimate and against the same
 * period last year. Stored figures are filled by the caller, and every rate is recomputed on each
 * read. Daily averages divide by DiffDays, per-person averages divide those rounded daily averages
 * by person counts, and each rise compares a this-year and last-year pair. Every ratio returns 0
 * when its divisor is 0 instead of throwing.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Report
{
    [Serializable]
    public class PerformanceTrackingInfoModel
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public int DiffDays { get; set; }
        public decimal RealAmt { get; set; }
        public decimal EstimateAmt { get; set; }
        /// <summary>
        /// For RealAmt 900 and EstimateAmt 1200 this gives 75, and the value is not rounded.
        /// </summary>
        public decimal RealPercent //实营业额达成率
        {
            get
            {
                if (EstimateAmt == 0)
                {
                    return 0;
                }
                return RealAmt / EstimateAmt * 100;
            }
        }
        public int PerformanceRank { get; set; } //业绩排名

        public decimal LastYearRealAmt { get; set; } //去年同期营业额
        /// <summary>
        /// Rounds RealAmt divided by DiffDays to two places using Math.Round's default to-even
        /// rounding. For example, 1000 over 3 days gives 333.33.
        /// </summary>
        public decimal RS_CurYearAmt //本年实销额日均
        {
            get
            {
                if (DiffDays == 0)
                {
                    return 0;
                }
                return Math.Round((decimal)RealAmt / (decimal)DiffDays, 2);
            }
        }
        public decimal RS_LastYearAmt //去年同期实销额日均
        {
            get
            {
                if (DiffDays == 0)
                {
                    return 0;
                }
                return Math.Round((decimal)LastYearRealAmt / (decimal)DiffDays, 2);
            }
        }
        /// <summary>
        /// Compares the already rounded daily averages: 110 this year against 100 last year yields
        /// 10. A last-year average of 0, including one that rounded down to 0.00, returns 0.
        /// </summary>
        public decimal RS_UpPercent //实销额日均同比涨幅%
        {
            get
            {
                if (RS_LastYearAmt == 0)
                {
                    return 0;
                }
                return (RS_CurYearAmt - RS_LastYearAmt) / RS_LastYearAmt * 100;
            }
        }
        public int RS_Rank { get; set; } //实销额日均排名

        public decimal TC_CurYearPerson { get; set; } //本年人数
        public decimal TC_LastYearPerson { get; set; } //去年同期人数

        /// <summary>
        /// For 120 people this year against 100 last year this gives 20. A last-year count of 0
        /// returns 0.
        /// </summary>
        public decimal TC_UpPercent //人数同比涨幅%
        {
            get
            {
                if (TC_LastYearPerson == 0)
                {
                    return 0;
                }
                return (TC_CurYearPerson - TC_LastYearPerson) / TC_LastYearPerson * 100;
            }
        }
        /// <summary>
        /// Divides the rounded daily average, not the period total, by TC_CurYearPerson and rounds
        /// again. For example, 333.33 over 50 people gives 6.67.
        /// </summary>
        public decimal AC_CurYearPersonAmt //本年人数均次
        {
            get
            {
                if (TC_CurYearPerson == 0)
                {
                    return 0;
                }
                return Math.Round((decimal)RS_CurYearAmt / (decimal)TC_CurYearPerson, 2);
            }
        }
        public decimal AC_LastYearPersonAmt //去年同期人均次
        {
            get
            {
                if (TC_LastYearPerson == 0)
                {
                    return 0;
                }
                return Math.Round((decimal)RS_LastYearAmt / (decimal)TC_LastYearPerson, 2);
            }
        }
        /// <summary>
        /// Works from the two rounded per-person figures. For 6.67 against 5.00 it gives 33.4.
        /// </summary>
        public decimal AC_UpPercent //人均次同比涨幅%
        {
            get
            {
                if (AC_LastYearPersonAmt == 0)
                {
                    return 0;
                }
                return (AC_CurYearPersonAmt - AC_LastYearPersonAmt) / AC_LastYearPersonAmt * 100;
            }
        }
    }
}

/*
 * Holds one cook's output counts for one dish and derives the two timeout rates from them on every
 * read.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Report
{
    [Serializable]
    public class MakeoutKpiInfoModel
    {
        public string MakeoutOperId { get; set; } //做菜人员编码
        public string MakeoutOperName { get; set; } //做菜人员名称
        public string DishNo { get; set; } //菜品编码
        public string DishName { get; set; } //菜品名称
        public string TypeName { get; set; } //菜品类别
        public string SeriesName { get; set; } //菜品大类名称
        public decimal NumMakeout { get; set; } //做菜数量
        public decimal NumTimeoutLevelOne { get; set; } //低做超时数量
        /// <summary>
        /// Expresses NumTimeoutLevelOne as a percentage of NumMakeout and returns 0 when NumMakeout
        /// is 0, which avoids a DivideByZeroException. For 8 made with 2 timeouts it yields 25. The
        /// result is not rounded.
        /// </summary>
        public decimal NumTimeoutLevelOneRate //低做超时数量比率
        {
            get
            {
                if (NumMakeout == 0)
                {
                    return 0;
                }
                return 100 * NumTimeoutLevelOne / NumMakeout;
            }
        }

        public decimal NumTimeoutLevelTwo { get; set; } //高做超时数量
        /// <summary>
        /// Uses the same calculation for NumTimeoutLevelTwo. For 8 made with 1 timeout it yields
        /// 12.5, and with NumMakeout 0 it yields 0.
        /// </summary>
        public decimal NumTimeoutLevelTwoRate //高做超时数量比率
        {
            get
            {
                if (NumMakeout == 0)
                {
                    return 0;
                }
                return 100 * NumTimeoutLevelTwo / NumMakeout;
            }
        }

        /// <summary>
        /// Held as a string, and nothing here checks its value.
        /// </summary>
        public string SubGroup { get; set; } //组别 1：低做；2：高做

        public MakeoutKpiInfoModel()
        { }
    }
}

/*
 * Carries one operator's identity, limits and permission codes as plain settable properties, with
 * no logic or validation. Code fields are strings, amounts are nullable decimals and rates or
 * discounts are nullable ints. The password sits in an ordinary string property alongside the
 * rest.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
    /// <summary>
    /// 操作员
    /// </summary>
    [Serializable]
    public class OperatorModel
    {
        public virtual string VchOperID { get; set; }


        public virtual string VchOperator { get; set; }


        /// <summary>
        /// Because this is nullable, a missing value stays null rather than reading as zero, so
        /// callers must handle null before doing arithmetic with it. The same applies to the other
        /// int? and decimal? fields below.
        /// </summary>
        public virtual int? IntDiscount { get; set; }


        public virtual string ChFreeMode { get; set; }

        public virtual decimal? NumFree { get; set; }

        public virtual string ChPresentMode { get; set; }

        public virtual decimal? NumPresent { get; set; }


        public virtual int? IntReportRate { get; set; }


        public virtual string DispMaterialPriceFlag { get; set; }


        public virtual string ChExport { get; set; }


        public virtual int? IntDiscountFree { get; set; }


        public virtual string ChHalfNum { get; set; }

        public virtual string VchCardid { get; set; }

        public virtual decimal? NumDcbAc { get; set; }

        public virtual string ChOperRoleno { get; set; }


        public virtual string ChModifyStockprice { get; set; }


        public virtual string ChModifyTransprice { get; set; }


        public virtual string DispInpriceFlag { get; set; }


        public virtual string DisplayTransPrice { get; set; } //显示物流价

        /// <summary>
        /// 序号
        /// </summary>
        public virtual string Sxid { get; set; }

        /// <summary>
        /// 服务器日期
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// 操作员密码
        /// </summary>
        public virtual string VchPassword { get; set; }
    }
}

/*
 * Describes the current operator: identity, discount, free and present limits, price-visibility
 * and export rights. The static Instance hands out the one shared object held by
 * Singleton<OperatorModel>, so every caller reads and writes the same operator data. Most fields
 * are nullable or strings and stay unset until login fills them.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class OperatorModel
    {
        /// <summary>
        /// 当前登录的操作员(登录时存入Singleton&lt;OperatorModel&gt;)
        /// </summary>
        public static OperatorModel Instance
        {
            // Instance keeps no field of its own; each read delegates to
            // Singleton<OperatorModel>.Instance. Code that assigns properties on one reference is
            // therefore changing the object every other caller sees.
            get { return EVMETOR.Core.Singleton<OperatorModel>.Instance; }
        }

        public virtual string VchOperID { get; set; } 
        public virtual string VchOperator { get; set; } 
        /// <summary>
        /// Nullable, so an operator without a configured discount reads null rather than 0.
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
        public virtual string DisplayTransPrice { get; set; } 
        /// <summary>
        /// ServerTime below is a non-nullable DateTime, so until it is set it reads
        /// DateTime.MinValue.
        /// </summary>
        public virtual string Sxid { get; set; }

        /// <summary>
        /// 服务器时间
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string VchPassword { get; set; }
    }
}

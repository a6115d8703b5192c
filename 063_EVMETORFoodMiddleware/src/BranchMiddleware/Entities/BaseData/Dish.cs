/*
 * Holds one dish record as a serializable entity. It has string codes and flags, two decimal
 * prices whose roles are set out in their own comments, and nullable deduction, point and date
 * values. A pair of optional times bounds a promotion or a time-limited period.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 菜品档案
    /// </summary>
    [Serializable]
    public class Dish : BaseEntity
    {

        /// <summary>
        /// The string properties from ChDishno to VchSpec hold codes and text exactly as assigned;
        /// nothing in this class trims or checks them.
        /// </summary>
        public virtual string ChDishno { get; set; }
        public virtual string VchSubno { get; set; }
        public virtual string VchDishname { get; set; }
        public virtual string VchSpell { get; set; }
        public virtual string VchEnglish { get; set; }
        public virtual string ChSeriesno { get; set; }
        public virtual string ChTypeno { get; set; }
        public virtual string ChUnitno { get; set; }
        public virtual string VchSpec { get; set; }
        /// <summary>
        /// 菜品价格1 为上传值
        /// </summary>
        public virtual decimal NumPrice1 { get; set; }
        
        /// <summary>
        ///菜品价格1 显示值  本地商品价格
        /// </summary>
        public virtual decimal NumMPrice1 { get; set; }

        public virtual string ChStopflag { get; set; }
        public virtual string ChSuitflag { get; set; }
        public virtual string ChCurflag { get; set; }
        public virtual string ChDiscount { get; set; }
        public virtual string ChDownflag { get; set; }
        public virtual string VchExplain { get; set; }
        public virtual string ChHqflag { get; set; }
        public virtual string ChDishflag { get; set; }
        /// <summary>
        /// D F T 不能点单
        /// </summary>
        public virtual string ChDishtype { get; set; }
        /// <summary>
        /// NumDishDeduct, IntDishDeduct and NumDishPoint are nullable, so a missing amount stays
        /// null and can be told apart from a recorded zero.
        /// </summary>
        public virtual System.Nullable<decimal> NumDishDeduct { get; set; }
        public virtual System.Nullable<decimal> IntDishDeduct { get; set; }
        /// <summary>
        /// DtBuild is nullable, so a dish without a build date keeps null instead of
        /// DateTime.MinValue.
        /// </summary>
        public virtual System.Nullable<DateTime> DtBuild { get; set; }
        public virtual string ChOften { get; set; }
        public virtual System.Nullable<decimal> NumDishPoint { get; set; }
        public virtual string VchDcbCode { get; set; }
        public virtual string ChItemflag { get; set; }
        public virtual string ChMaterialno { get; set; }
        public virtual string ChHalfflag { get; set; }
        /// <summary>
        /// NumOutprice, like the two price fields above, is a plain decimal, so an unset value
        /// reads 0 rather than null.
        /// </summary>
        public virtual decimal NumOutprice { get; set; }
        public virtual string ChElectscale { get; set; }
        public virtual string ChDownpoint { get; set; }
        public virtual string ShelfState { get; set; }
        /// <summary>
        /// 促销开始时间
        /// </summary>
        public virtual Nullable<System.DateTime> ch_time1 { get; set; }
        /// <summary>
        /// 限时菜结束时间
        /// </summary>
        public virtual Nullable<System.DateTime> ch_time2 { get; set; }

        public virtual string UploadWCTFlag { get; set; }

    
        public Dish() { }
    }
}

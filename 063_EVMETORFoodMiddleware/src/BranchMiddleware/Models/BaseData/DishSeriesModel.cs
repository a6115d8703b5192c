using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品系列类型
    /// </summary>
    [Serializable]
    public class DishSeriesModel
    {
        /// <summary>
        /// TokenFlag defaults to "N", and every other flag starts as null.
        /// </summary>
        public DishSeriesModel()
        {
              TokenFlag = "N";
        } 


        /// <summary>
        /// 系列/类型编号
        /// </summary>
        public virtual string ChSeriesno { get; set; }
        /// <summary>
        /// 系列/类型名称
        /// </summary>
        public virtual string VchSeriesname { get; set; }
        /// <summary>
        /// 上级类别
        /// </summary>
        public virtual string ParentNo { get; set; }
        /// <summary>
        /// 赠送标志
        /// </summary>
        public virtual string ChGiftflag { get; set; }
        /// <summary>
        /// 赠送量
        /// </summary>
        public virtual decimal? NumGiftunit { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal? NumGiftamount { get; set; }
        /// <summary>
        /// 贴标数量
        /// </summary>
        public virtual string LablePrint { get; set; }

        /// <summary>
        /// Defaults to "N" in the constructor.
        /// </summary>
        public virtual string TokenFlag { get; set; }


        /// <summary>
        /// Unlike TokenFlag, DzqFlag and MPFlag have no default and start as null.
        /// </summary>
        public virtual string DzqFlag { get; set; }
        public virtual string MPFlag { get; set; }
        /// 图片名称
        public virtual string VchPicname { get; set; }
        /// <summary>
        /// 排序索引值
        /// </summary>
        public virtual string ChOrder { get; set; }
        /// <summary>
        /// 积分兑换价
        /// </summary>
        public virtual Nullable<decimal> PointExchangeRate { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected { get; set; }
    }
}

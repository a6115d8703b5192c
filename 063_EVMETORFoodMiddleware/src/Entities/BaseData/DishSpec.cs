using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// The prices and MaterialRate are nullable, so a value that was never set stays null, not
    /// zero. Code that reads them must handle null.
    /// </summary>
    [Serializable]
    public class DishSpec : BaseEntity
    {
        /// <summary>
        /// 品项编码
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
	    public virtual string Spec { get; set; }

        /// <summary>
        /// 第二个规格
        /// </summary>
	    public virtual string OldSpec { get; set; }

        /// <summary>
        /// 品项价格
        /// </summary>
	    public virtual decimal? Price1 { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
	    public virtual decimal? MPrice1 { get; set; }

        /// <summary>
        /// 计成率
        /// </summary>
	    public virtual int? MaterialRate { get; set; }

        /// <summary>
        /// 外卖价
        /// </summary>
	    public virtual decimal? OutPrice { get; set; }

        /// <summary>
        /// 门店品项编码
        /// </summary>
	    public virtual string RecipeCode { get; set; }
    }
}

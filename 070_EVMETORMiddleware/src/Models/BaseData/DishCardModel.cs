using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜式配置
    /// </summary>
    [Serializable]
    public class DishCardModel
    {
        /// <summary>
        /// 菜式编号
        /// </summary>
        public virtual string Menuno {get;set;}
        /// <summary>
        /// 菜式名称
        /// </summary>
        public virtual string Menuname { get; set; }
      
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string Stopflag { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// The list starts empty so Dishes is never null on a new card and can be added to at once;
        /// a caller may still assign null.
        /// </summary>
        public DishCardModel()
        {
            Dishes = new List<DishModel>();
        }

        public IList<DishModel> Dishes { get; set; }
    }
}

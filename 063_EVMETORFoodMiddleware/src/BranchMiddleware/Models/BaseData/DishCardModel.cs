using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品套餐模型
    /// </summary>
    [Serializable]
    public class DishCardModel
    {
        /// <summary>
        /// 套餐编号
        /// </summary>
        public virtual string Menuno { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        public virtual string Menuname { get; set; }

        /// <summary>
        /// 是否停用
        /// </summary>
        public virtual string Stopflag { get; set; }

        /// <summary>
        /// 门店编号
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
        /// Dishes starts as an empty list, so callers may add to it without a null check unless the
        /// setter later assigns null.
        /// </summary>
        public DishCardModel()
        {
            Dishes = new List<DishModel>();
        }

        /// <summary>
        /// 套餐关联的菜品列表
        /// </summary>
        public IList<DishModel> Dishes
        {
            // The setter is public, so a caller can replace the list or set it to null.
            get;set;
        }
    }
}

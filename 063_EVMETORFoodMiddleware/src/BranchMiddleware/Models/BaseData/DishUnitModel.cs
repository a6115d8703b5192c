using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// Unit of measure referred to by DishModel.Unit.
    /// </summary>
    [Serializable]
    public class DishUnitModel
    {
        /// <summary>
        /// 菜品计量单位编码
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 菜品计量单位名称
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 菜品计量类型
        /// </summary>
        public virtual string NumType { get; set; }

        /// <summary>
        /// -1小数点后面需要显示的位数  小数取值
        /// </summary>
        public virtual decimal Default { get; set; }
    }
}

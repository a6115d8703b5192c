using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品成本结构模型
    /// </summary>
    [Serializable]
    public class DishMaterialModel
    {
        /// <summary>
        /// Holds the raw value behind MinRate. It is public, so reading it directly skips the
        /// substitution of 1 for 0.
        /// </summary>
        public decimal _minRate = 1;
        /// <summary>
        /// Starts with zero quantity and amount, as a main ingredient, with "Y" as the measure
        /// type.
        /// </summary>
        public DishMaterialModel()
        {
            Num = 0;
            Amount = 0;
            Master = "Y";
            Numtype = "Y";
        }
        
        /// <summary>
        /// 自增流水号
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 菜品规格名称
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string Dishno { get; set; }

        /// <summary>
        /// 原料编号
        /// </summary>
        public virtual string Materialno { get; set; }

        /// <summary>
        /// 耗量数量
        /// </summary>
        public virtual decimal? Num { get; set; }

        /// <summary>
        /// 金额，按计量类型不同耗量金额与数量金额不同
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 主料还是配料
        /// </summary>
        public virtual string Master { get; set; }

        /// <summary>
        /// 比率还是金额
        /// </summary>
        public virtual string Numtype { get; set; }

        /// <summary>
        /// 部门编码，预留，暂时不用
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 实耗率
        /// </summary>
        public virtual decimal? Real { get; set; }
         
        /// <summary>
        /// 减免标志
        /// </summary>
        public virtual string ReduceFlag { get; set; }

        /// <summary>
        /// 原料名称
        /// </summary>
        public virtual string MaterialNmae { get; set; }

        /// <summary>
        /// 原料计量单位
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }

        /// <summary>
        /// 原料计量单位
        /// </summary>
        public virtual string MaterialUnitName { get; set; }

        /// <summary>
        /// True only when Master is exactly "Y". The setter does nothing, so change Master instead.
        /// </summary>
        public virtual bool IsMaster
        {
            get
            {
                return "Y".Equals(Master);
            }
            set
            {
            }
        }
        /// <summary>
        /// 最小耗量
        /// </summary>
        public decimal MinRate
        {
            get
            {
                // Zero is read back as 1, so a caller dividing by MinRate never divides by zero. A
                // negative value is returned unchanged.
                return _minRate == 0 ? 1.00M : _minRate;
            }
            set
            {
                _minRate = value;
            }
        }
    }
}

/*
 * Holds one price specification of a dish: its prices, a material-rate id, an outward price, a
 * default flag and a special-price flag. VchSpec turns null into empty, and DishNoAndSpec joins
 * the dish number with the spec for display.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品规格
    /// </summary>
    [Serializable]
    public class DishSpecModel
    {
        /// <summary>
        /// Public backing field for VchSpec. Reads through the property still return "" when it
        /// holds null.
        /// </summary>
        public string _vchSpec;

        public DishSpecModel() {
            // A new spec starts as not default ("N") until IsDefault is set to "Y".
            IsDefault = "N";
        }
        /// <summary>
        /// 菜品编码(同菜品编码)
        /// </summary>
        public virtual string ChDishno { get; set; } 
        /// <summary>
        /// 菜品规格
        /// </summary>
        public virtual string VchSpec
        {
            get
            {
                return string.IsNullOrEmpty(_vchSpec) ? string.Empty : _vchSpec;
            }
            set
            {
                _vchSpec = value;
            }
        }
        /// <summary>
        /// 售价1
        /// </summary>
        public virtual Nullable<decimal> NumPrice1 { get; set; }

        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual Nullable<decimal> NumMPrice1 { get; set; }

        /// <summary>
        /// 成本系数(这里新增配方编号，菜品查询会关联)
        /// </summary>
        public virtual Nullable<long> IntMaterialRate { get; set; }
         

        /// <summary>
        /// 对外价格
        /// </summary>
        public virtual Nullable<decimal> NumOutprice { get; set; }

        /// <summary>
        /// 是否是默认规格 Y是   N 否(在菜品模块使用，当菜品规格被选择后就自动循环判断是不是默认规格)
        /// </summary>
        public string IsDefault { get; set; }

        /// <summary>
        /// 菜品编号和规格
        /// </summary>
        public virtual string DishNoAndSpec
        {
            get
            {
                string dishNoAndSpec = "";
                // For example, ChDishno "D01" with VchSpec "Large " gives "D01(Large)". A blank
                // number with that spec gives "(Large)".
                if (!string.IsNullOrWhiteSpace(this.ChDishno))
                {
                    dishNoAndSpec += this.ChDishno.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.VchSpec))
                {
                    dishNoAndSpec = dishNoAndSpec + "(" + this.VchSpec.Trim() + ")";
                }

                return dishNoAndSpec;
            }
        }

        /// <summary>
        /// 是否特价 true:为特价
        /// </summary>
        public virtual bool IsTJDishSpec { get; set; }

    }
}

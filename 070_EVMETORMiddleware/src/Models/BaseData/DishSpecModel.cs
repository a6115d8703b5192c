/*
 * Holds one pricing row for a dish and spec: price, market and takeaway prices, spec price rate,
 * default flag, stock warning limit and recipe code. The VchSpec getter turns a null spec into an
 * empty string. DishNoAndSpec reads that value to build a display label from the dish number and
 * spec.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 规格配置
    /// </summary>
    [Serializable]
    public class DishSpecModel {
        public DishSpecModel() {
            // Each new spec starts with "N" in IsDefault, and a caller has to change it to mark a
            // default.
            this.IsDefault = "N";
        }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string ChDishno { get; set; }
        private string _vchSpec;
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string VchSpec {
            get {
                // A null or empty backing value reads back as string.Empty, so VchSpec never
                // returns null.
                if(!string.IsNullOrEmpty(_vchSpec))
                    return _vchSpec;
                return string.Empty;
            }
            set {
                _vchSpec = value;
            }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal? NumPrice1 { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public virtual decimal? NumMPrice1 { get; set; }
        /// <summary>
        /// 规格价格系数
        /// </summary>
        public virtual long? IntMaterialRate { get; set; }

        /// <summary>
        /// 外卖价
        /// </summary>
        public virtual decimal? NumOutprice { get; set; }
        /// <summary>
        /// 默认标志
        /// </summary>
        public string IsDefault { get; set; }
        /// <summary>
        /// 菜品编号加规格
        /// </summary>
        public virtual string DishNoAndSpec {
            get {
                string txt = "";
                // A blank number is skipped, so ChDishno " A01 " with spec "L" gives "A01(L)", and
                // a blank number with the same spec gives "(L)".
                if(!string.IsNullOrWhiteSpace(ChDishno)) {
                    txt += ChDishno.Trim();
                }
                // A whitespace-only spec adds nothing, which leaves just the trimmed number.
                if(!string.IsNullOrWhiteSpace(this.VchSpec)) {
                    txt = txt + "(" + this.VchSpec.Trim() + ")";
                }
                return txt;
            }
        }

        /// <summary>
        /// 是否是特价规格菜品
        /// </summary>
        public virtual bool IsTJDishSpec { get; set; }
        /// <summary>
        /// 需要提示菜品的库存上限值
        /// </summary>
        public decimal SaleWarnNumber { get; set; }
        /// <summary>
        /// 智能点餐配方编码
        /// </summary>
        public string RecipeCode { get; set; }
    }
}

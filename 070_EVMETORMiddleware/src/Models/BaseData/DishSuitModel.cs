using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 套菜
    /// </summary>
    public class DishSuitModel {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 附属码
        /// </summary>
        public string SubNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string Spell { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 套菜明细
        /// </summary>
        public IList<DishSuitItemModel> Items { get; set; }

        /// <summary>
        /// Items starts as an empty list so a set meal with no detail lines can be iterated without
        /// a null check.
        /// </summary>
        public DishSuitModel() {
            Items = new List<DishSuitItemModel>();
        }
        /// <summary>
        /// 菜品编号加规格
        /// </summary>
        public string DishNoAndSpec {
            // Gives "DishNo(Spec)" from trimmed parts, e.g. "S01" with "双人" gives "S01(双人)".
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(DishNo)) {
                    txt += DishNo.Trim();
                }
                if(!string.IsNullOrWhiteSpace(Spec)) {
                    txt = txt + "(" + Spec.Trim() + ")";
                }
                return txt;
            }
        }
    }
}

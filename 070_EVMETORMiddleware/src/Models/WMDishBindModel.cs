/*
 * Binds an online dish number, name and spec to a local dish number, name, spec and state.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class WMDishBindModel
    {
        public string OnlineDishNo { get; set; }
        public string OnlineDishName { get; set; }
        public string OnlineDishSpec { get; set; }
        public string DishNo { get; set; }
        public string DishName { get; set; }
        public string DishSpec { get; set; }
        public string DishState { get; set; }
        /// <summary>
        /// Joins the trimmed DishNo with the trimmed DishSpec in parentheses and skips blank parts.
        /// " 1001 " and "L" give "1001(L)", and two blank parts give an empty string.
        /// </summary>
        public string DishNoAndSpec
        {
            get
            {
                var s = "";
                if (!string.IsNullOrWhiteSpace(DishNo))
                    s += DishNo.Trim();

                if (!string.IsNullOrWhiteSpace(DishSpec))
                    s += "(" + DishSpec.Trim() + ")";
                return s;
            }
        }
    }
}

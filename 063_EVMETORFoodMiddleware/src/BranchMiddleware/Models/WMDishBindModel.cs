using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 菜品绑定实体
    /// </summary>
    [Serializable]
    public class WMDishBindModel
    {
        /// <summary>
        /// 外卖菜品编码
        /// </summary>
        public string OnlineDishNo { get; set; }

        /// <summary>
        /// 外卖菜品名称
        /// </summary>
        public string OnlineDishName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string OnlineDishSpec { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary>
        public string DishSpec { get; set; }

        /// <summary>
        /// 菜品状态  Y 售卖， N 停售
        /// </summary>
        public string DishState { get; set; }

        /// <summary>
        /// 菜品编码和规格
        /// </summary>
        public string DishNoAndSpec
        {
            // Builds the display key as the trimmed code, followed by the trimmed spec in
            // parentheses. For example "D01" and "Large" give "D01(Large)".
            get
            {
                var result = "";
                // A blank code is skipped, so a spec-only binding renders as "(Large)". When both
                // are blank the result is "", not null.
                if (!string.IsNullOrWhiteSpace(DishNo))
                {
                    result += DishNo.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DishSpec))
                {
                    result += "(" + DishSpec.Trim() + ")";
                }

                return result;
            }
        }
    }
}

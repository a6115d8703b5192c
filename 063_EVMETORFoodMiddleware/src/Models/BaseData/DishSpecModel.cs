/*
 * Holds one dish specification with its prices and conversion ratio, and derives a display key
 * that joins the dish number and spec name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜式Model
    /// </summary>
    [Serializable]
    public class DishSpecModel : BaseViewModel
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 旧规格
        /// </summary>
        public virtual string OldSpec { get; set; }

        /// <summary>
        /// 标准价
        /// </summary>
        public virtual decimal? Price1 { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public virtual decimal? MPrice1 { get; set; }

        /// <summary>
        /// 子料转换比
        /// </summary>
        public virtual int? MaterialRate { get; set; }

        /// <summary>
        /// 外卖价格
        /// </summary>
        public virtual decimal? OutPrice { get; set; }

        /// <summary>
        /// 规定和规格用"("分开拼接,responseJson时显示需要
        /// </summary>
        public string DishNoAndSpec
        {
            get
            {
                // Starts as an empty string, so the result is "" rather than null when both DishNo
                // and Spec are blank.
                string dishNoAndSpec = "";
                if (!string.IsNullOrWhiteSpace(DishNo))
                {
                    dishNoAndSpec = DishNo.Trim();
                }
                // Whitespace-only values count as missing. DishNo " DF0000001 " with Spec " Large
                // " gives "DF0000001(Large)". A blank DishNo with Spec "Large" still gives
                // "(Large)".
                if (!string.IsNullOrWhiteSpace(Spec)) {
                    dishNoAndSpec = dishNoAndSpec + "(" + Spec.Trim() + ")";
                }
                // The result is never null, so callers can concatenate it or compare it without a
                // null check.
                return dishNoAndSpec;
            }
        }

        /// <summary>
        /// 菜谱编码
        /// </summary>
        public virtual string RecipeCode { get; set; }

    }
}

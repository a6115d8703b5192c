/*
 * Data carrier for a dish's print setting at a branch, with joined display fields and a yes/no
 * text derived from PrintFlag.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PrintOrderDishModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 营业点 
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 菜品编码 
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// dishSpec is distinct from Spec further down; the class sets neither one from the other.
        /// </summary>
        public virtual string dishSpec { get; set; }
        /// <summary>
        /// 是否打印 0打印、1不打印 
        /// </summary>
        public virtual string PrintFlag { get; set; }

        #region 扩展
        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string DishName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string UnitName { get; set; }
        /// <summary>
        /// 菜品快捷输入码
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 大类名称
        /// </summary>
        public virtual string SeriesName { get; set; }
        /// <summary>
        /// 类别名称
        /// </summary>
        public virtual string TypeName { get; set; }
        /// <summary>
        /// 次分类
        /// </summary>
        public virtual string SubNo { get; set; }

        /// <summary>
        /// 打印否
        /// </summary>
        public virtual string PrintFlagText
        {
            // Only the exact string "1" reads as "否". Null, empty, "0" and any other value read as
            // "是", so an unset flag displays as printing.
            get
            {
                // The IsNullOrEmpty check runs first, so Equals is never called on a null
                // PrintFlag.
                if (!string.IsNullOrEmpty(this.PrintFlag) && this.PrintFlag.Equals("1"))
                {
                    return "否";
                }
                else
                {
                    return "是";
                }
            }
        }
        #endregion 扩展
        #endregion

    }
}

using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 印鞋标直印菜品
    /// </summary>
    [Serializable]
    public class PrintOrderDishModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary>
        public virtual string dishSpec { get; set; }

        /// <summary>
        /// 印鞋标直印标记 1-不打印 2-打印
        /// </summary>
        public virtual string PrintFlag { get; set; }

        /// <summary>
        /// 菜品名
        /// </summary>
        public virtual string DishName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 菜式
        /// </summary>
        public virtual string SeriesName { get; set; }

        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 厂商
        /// </summary>
        public virtual string SubNo { get; set; }
        /// <summary>
        /// Only PrintFlag "1" shows "否". Every other value, including null, empty or "2", shows
        /// "是".
        /// </summary>
        public virtual string PrintFlagText
        {
            get
            {
                if (!string.IsNullOrEmpty(PrintFlag) && PrintFlag.Equals("1"))
                {
                    return "否";
                }
                return "是";
            }
        }

    }
}

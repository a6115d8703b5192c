/*
 * Describes a dish unit with its counting mode and suggested order quantity, and turns the
 * counting-mode code into a display label.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜品单位Model
    /// </summary>
    [Serializable]
    public class DishUnitModel : BaseViewModel
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 计数方式
        /// </summary>
        public virtual string NumType { get; set; }

        /// <summary>
        /// 建议订量
        /// </summary>
        public virtual decimal Default { get; set; }

        /// <summary>
        /// 计数方式名称
        /// </summary>
        public virtual string NumName
        {
            get
            {
                // NumType must match exactly. "1" and "0" each map to a label, and any other
                // value, including null, " 1" or "2", yields string.Empty.
                if (NumType == "1")
                {
                    return "整数";
                }
                else if (NumType == "0")
                {
                    return "小数";
                }
                else return string.Empty;
            }
        }
    }
}

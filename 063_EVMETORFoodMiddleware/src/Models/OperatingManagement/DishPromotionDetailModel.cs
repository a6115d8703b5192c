/*
 * Holds one dish line of a dish promotion sheet: plan name, sheet number, id, dish and spec with a
 * decimal Num, plus display names.
 */
using System;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishPromotionDetailModel : BaseViewModel
    {
        public virtual string PlanName { get; set; }

        public virtual string SheetNo { set; get; }

        public virtual int Id { set; get; }

        public virtual string DishNo { set; get; }

        public virtual string Spec { set; get; }

        public virtual decimal Num { set; get; }

        /// <summary>
        /// Appends Spec in parentheses to DishNo and drops either part when it is null or empty;
        /// D01 with spec L gives D01(L), and D01 with no spec gives D01.
        /// </summary>
        public virtual string DishNoAndSpec
        {
            get
            {
                return (string.IsNullOrEmpty(DishNo) ? "" : DishNo) + (string.IsNullOrEmpty(Spec) ? "" : string.Format("({0})", Spec));
            }
        }

        public string DishName { get; set; }

        public string UnitName { get; set; }
    }
}

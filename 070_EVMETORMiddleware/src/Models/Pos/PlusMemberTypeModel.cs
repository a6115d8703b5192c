/*
 * Serializable data holder for one plus-membership type: purchase and renewal prices, preferential
 * and discount settings, dish-level special-price fields and member-day settings. It has no logic
 * and no constructor, so string fields start null and numbers start at zero. Every property is a
 * virtual auto-property, so a subclass can override any of them.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class PlusMemberTypeModel
    {
        public virtual string ID { get; set; }
        public virtual string Name { get; set; }
        public virtual decimal PurchaseMoney { get; set; }
        public virtual decimal RenewMoney { get; set; }
        public virtual string preferentialType { get; set; }
        public virtual int FixedDiscount { get; set; }
        public virtual string MarketingNO { get; set; }
        public virtual int EffectiveTime { get; set; }
        public virtual int RememberTime { get; set; }
        public virtual string Memo { get; set; }
        public virtual string DishTypeNO { get; set; }
        public virtual int Discount { get; set; }
        public virtual string DishNO { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal SpecialPrice { get; set; }
        public virtual string MemberDayType { get; set; }
        public virtual string WeekMD { get; set; }
        public virtual string MonthMD { get; set; }
        public virtual int FixedDiscountMD { get; set; }
        public virtual string MarketingNOMD { get; set; }
        public virtual int RowID_Max { get; set; }
        public virtual string PlusType { get; set; }
        public virtual string ProjectNO { get; set; }
        public virtual string OpenMD { get; set; }
    }
}

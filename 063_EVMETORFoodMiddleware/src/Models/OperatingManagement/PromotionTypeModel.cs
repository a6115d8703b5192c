/*
 * Links a promotion number to one type number.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class PromotionTypeModel
    {
        public virtual string Promotionno { set; get; }
        public virtual string Typeno { set; get; }
    }
}

/*
 * Links one promotion to one type number, with both values forming the key.
 */
using System;
using EVMETOR.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Entities.Pos
{
    [Serializable]
    public class PromotionType : BaseEntity
    {
        public virtual string Promotionno { get; set; }
        public virtual string Typeno { get; set; }


        public PromotionType()
        {
        }
    }
}

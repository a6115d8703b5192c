/*
 * Holds one promotion row from selrofen_bt_promotion, laid out by PromotionMap. Rows of
 * PromotionPro and PromotionType refer back to it through the same 16-character Promotionno key.
 */
using System;
using EVMETOR.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Entities.Pos
{
    [Serializable]
    public class Promotion : BaseEntity
    {
        public virtual string Promotionno { get; set; }
        public virtual string Salename { get; set; }
        public virtual string Remark { get; set; }
        public virtual string Type { get; set; }
        public virtual string Mflag { get; set; }
        /// <summary>
        /// DBegin/DEnd and Sbegin/Send are non-nullable pairs, so each must hold a value even when
        /// unused. The map marks all four as required.
        /// </summary>
        public virtual DateTime DBegin { get; set; }
        public virtual DateTime DEnd { get; set; }
        public virtual DateTime Sbegin { get; set; }
        public virtual DateTime Send { get; set; }
        /// <summary>
        /// The map declares these seven weekday properties as required one-character columns.
        /// </summary>
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tue { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thu { get; set; }
        public virtual string Fri { get; set; }
        public virtual string Sat { get; set; }
        public virtual string Member { get; set; }
        /// <summary>
        /// Day is the only int on this entity.
        /// </summary>
        public virtual int Day { get; set; }
        public virtual string Birthday { get; set; }
        public virtual string Stopflag { get; set; }
        public virtual string Membertypeno { get; set; }
        public virtual string Fav { get; set; }
        public virtual string More { get; set; }
        public virtual string State { get; set; }
        public virtual string Operatorid { get; set; }
        public virtual DateTime Operatedate { get; set; }        
        public virtual string Auditor { get; set; }
        /// <summary>
        /// Auditdate is the only nullable DateTime here, matching its optional column alongside
        /// Auditor.
        /// </summary>
        public virtual DateTime? Auditdate { get; set; }

        public Promotion()
        {
        }
    }
}

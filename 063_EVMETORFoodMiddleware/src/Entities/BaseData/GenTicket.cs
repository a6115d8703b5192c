/*
 * Declares the serializable GenTicket entity, a flat set of properties for a ticket record. It
 * holds numbers, face and business amounts, validity and audit dates, counts and single-value
 * flags, plus usage time, week and amount values. Every value-type property is nullable, so each
 * can stay null instead of taking a default such as zero.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class GenTicket : BaseEntity
    {
        public virtual   string Genticketno { get; set; }
        public virtual   string Ticketno { get; set; }
        public virtual   decimal? Faceamt { get; set; }
        public virtual   DateTime? Beginvalid { get; set; }
        public virtual   DateTime? Endvalid { get; set; }
        public virtual   DateTime? Operdate { get; set; }
        public virtual   string Operid { get; set; }
        public virtual   string Prefixcode { get; set; }
        /// <summary>
        /// Snum, Enum and NumLength are strings, not numbers, so any arithmetic on them needs
        /// parsing first.
        /// </summary>
        public virtual   string Snum { get; set; }
        public virtual   string Enum { get; set; }
        public virtual   string Jumplist { get; set; }
        public virtual   int? Putcount { get; set; }
        public virtual   int? Quantity { get; set; }
        public virtual   decimal? Busamt { get; set; }
        public virtual   string CAudit { get; set; }
        public virtual   DateTime? DAudit { get; set; }
        public virtual   string State { get; set; }
        public virtual   string Ticketname { get; set; }
        public virtual   string Spell { get; set; }
        public virtual   string Controlflag { get; set; }
        public virtual   string Validflag { get; set; }
        public virtual   string Overflag { get; set; }
        public virtual   string Randomflag { get; set; }
        /// <summary>
        /// UseBeginTime and UseEndTime are also strings, unlike the DateTime? validity bounds above
        /// them.
        /// </summary>
        public virtual   string UseBeginTime { get; set; }
        public virtual   string UseEndTime { get; set; }
        public virtual   string NumLength { get; set; }
        public virtual   string use_week { get; set; }
        public virtual   decimal? use_ticket_amt { get; set; }//减免标准（原使用额）

    }


}

/*
 * Plain serializable data holder for one member record, with names, contact details, card and
 * limit fields, operator stamps and three memo fields, all kept as auto-properties with no logic
 * of their own. Every property is virtual, so a subclass can override any of them.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip.MemberHang
{
   [Serializable]
    public class MemberHang : BaseEntity
    {
        public virtual string Memberno { get; set; }

        public virtual string Member { get; set; }

        public virtual string Group { get; set; }

        public virtual string Groupaddr { get; set; }

        public virtual string Typeno { get; set; }

        public virtual string No { get; set; }

        public virtual string NoM { get; set; }

        /// <summary>
        /// NoLimit is a plain decimal and reads 0 when never set, while Limit below is nullable and
        /// can stay null, so code reading the two must handle absence differently.
        /// </summary>
        public virtual decimal NoLimit { get; set; }

        public virtual string Id { get; set; }

        /// <summary>
        /// All dates on this entity are nullable, so an unknown birthday, limit date, operation
        /// date or send time stays null instead of DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Birthday { get; set; }

        public virtual string Tel { get; set; }

        public virtual string Handtel { get; set; }

        public virtual string Address { get; set; }

        public virtual DateTime? dt_Limit { get; set; }

        public virtual string State { get; set; }

        public virtual decimal? Limit { get; set; }

        public virtual string Cardflag { get; set; }

        public virtual string Cardno { get; set; }

        public virtual string Password { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual int? Basedata { get; set; }

        public virtual DateTime? Sendtime { get; set; }

        public virtual string Sex { get; set; }

        public virtual string BthFlag { get; set; }

        public virtual string Linking { get; set; }

        public virtual string Memo1 { get; set; }

        public virtual string Memo2 { get; set; }

        public virtual string Memo3 { get; set; }

        public virtual string Kind { get; set; }

        public virtual string ch_Member { get; set; }
    }
}

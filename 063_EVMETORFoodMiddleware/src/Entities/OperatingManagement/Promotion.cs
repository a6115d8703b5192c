/*
 * Holds a promotion record: a name, a remark and a type, plus two pairs of dates. It also holds
 * seven weekday flags, member and birthday settings, a stop flag, a state, operator and auditor
 * details and a franchisee number.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class Promotion : BaseEntity
    {
        public virtual string Promotionno { get; set; }

        public virtual string Salename { get; set; }

        public virtual string Remark { get; set; }

        public virtual string Type { get; set; }

        public virtual string Mflag { get; set; }

        /// <summary>
        /// Begin, End, Sbegin and Send are non-nullable, so each holds DateTime.MinValue until it
        /// is set.
        /// </summary>
        public virtual DateTime Begin { get; set; }

        public virtual DateTime End { get; set; }

        public virtual DateTime Sbegin { get; set; }

        public virtual DateTime Send { get; set; }

        /// <summary>
        /// The seven weekday strings, Sun through Sat, are stored as separate properties.
        /// </summary>
        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tue { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thu { get; set; }

        public virtual string Fri { get; set; }

        public virtual string Sat { get; set; }

        public virtual string Member { get; set; }

        public virtual string Day { get; set; }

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
        /// Auditdate is the only nullable date here, so it can stay null while the other five dates
        /// always hold a value.
        /// </summary>
        public virtual DateTime? Auditdate { get; set; }

        public virtual string FranchiseesNo { get; set; }
    }
}

/*
 * Carries one payment method row: its code and name, a nullable rate, a non-nullable maximum face
 * value and a long list of flag strings, all mapped by PayModeMap.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class PayMode : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// Stored in a column that is also named isSysPattern.
        /// </summary>
        public virtual string isSysPattern { get; set; }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public virtual string PayModeNo { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public virtual string PayModeName { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// Rate is nullable and mapped as not required, whereas Maxface below is a plain decimal
        /// mapped as required.
        /// </summary>
        public virtual Decimal? Rate { get; set; }

        public virtual string Shortcut { get; set; }

        public virtual decimal Maxface { get; set; }

        public virtual string Pointflag { get; set; }

        public virtual string Depositflag { get; set; }

        public virtual string Check { get; set; }

        public virtual string Ticketno { get; set; }

        public virtual string Validflag { get; set; }

        public virtual string Hang { get; set; }

        public virtual string Member { get; set; }

        public virtual string Bus { get; set; }

        public virtual string Incomeflag { get; set; }

        public virtual string Ctrl { get; set; }

        public virtual string Free { get; set; }

        public virtual string Receivedflag { get; set; }

        /// <summary>
        /// PosEnableFlag is stored in ch_validflag_pos, a column separate from the ch_validflag
        /// behind Validflag.
        /// </summary>
        public virtual string PosEnableFlag { get; set; }

        public virtual string CommissionFlag { get; set; }

        public virtual string ActingCollectFlag { get; set; }

        public virtual string IsOpenMoneyBox { get; set; }
    }
}

/*
 * Represents a payment method: a key, a display name, a one-character type, a rate, a shortcut
 * code, a maximum face value, a ticket number and a set of single-character flags. PayModeMap
 * binds it to selrofen_bt_paymode. There the name, type, maximum face value and check flag are
 * marked required, and the other non-key columns are optional. The map declares columns in the
 * same order as the properties and closes with the base AddToEntityMapping call.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class PayMode : BaseEntity
	{
		// Methods
        public PayMode()
		{
		}

		// Properties
        public virtual string Paymodeno { get; set; }

        public virtual string Paymode { get; set; }

        public virtual string Type { get; set; }

        public virtual decimal Rate { get; set; }

        public virtual string Shortcut { get; set; }

        public virtual decimal Maxface { get; set; }

        public virtual string Pointflag { get; set; }

        /// <summary>
        /// bCheck maps to ch_check, so the property name differs from the column name.
        /// </summary>
        public virtual string bCheck { get; set; }

        /// <summary>
        /// Ticketno holds up to four characters in ch_ticketno, the same column name TicketTypeMap
        /// uses for its key.
        /// </summary>
        public virtual string Ticketno { get; set; }

        public virtual string Validflag { get; set; }

        public virtual string Hang { get; set; }

        public virtual string Member { get; set; }

        public virtual string Bus { get; set; }

        public virtual string Incomeflag { get; set; }

        public virtual string Ctrl { get; set; }

        public virtual string Free { get; set; }

        public virtual string Receivedflag { get; set; }

        public virtual string CommissionFlag { get; set; }

        public virtual string ActingCollectFlag { get; set; }

        /// <summary>
        /// IsSystem maps to isSysPattern, the one column here without a ch_, vch_ or num_ prefix.
        /// </summary>
        public virtual string IsSystem { get; set; }
		
	}

	public class PayModeMap : EntityMappingConfiguration<PayMode>
	{
		public PayModeMap()
		{
			base.Table("selrofen_bt_paymode");
			// Paymodeno is the key and, unlike the other string columns in this map, is given no
			// maximum length.
			base.Property<string>(entity => entity.Paymodeno).HasColumnName("ch_paymodeno").HasPrimaryKey().AddToEntityMapping();
			// The display name is required and capped at 12 characters in vch_paymode.
			base.Property<string>(entity => entity.Paymode).HasColumnName("vch_paymode").HasRequired(true).HasMaxLength(12).AddToEntityMapping();
			base.Property<string>(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			// Rate and Maxface are the only decimal columns; Rate is optional and Maxface
			// required.
			base.Property<decimal>(entity => entity.Rate).HasColumnName("num_rate").HasRequired(false).AddToEntityMapping();
			base.Property<string>(entity => entity.Shortcut).HasColumnName("ch_shortcut").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<decimal>(entity => entity.Maxface).HasColumnName("num_maxface").HasRequired(true).AddToEntityMapping();
			base.Property<string>(entity => entity.Pointflag).HasColumnName("ch_pointflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			// ch_check is one of the two required one-character flags, alongside ch_type.
			base.Property<string>(entity => entity.bCheck).HasColumnName("ch_check").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            base.Property<string>(entity => entity.Ticketno).HasColumnName("ch_ticketno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// From here to the end, every column is an optional single-character flag.
			base.Property<string>(entity => entity.Validflag).HasColumnName("ch_validflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Hang).HasColumnName("ch_hang").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Member).HasColumnName("ch_member").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Bus).HasColumnName("ch_bus").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Incomeflag).HasColumnName("ch_incomeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Ctrl).HasColumnName("ch_ctrl").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.Property<string>(entity => entity.Free).HasColumnName("ch_free").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.Property<string>(entity => entity.Receivedflag).HasColumnName("ch_receivedflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.Property<string>(entity => entity.CommissionFlag).HasColumnName("ch_commissionflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.Property<string>(entity => entity.ActingCollectFlag).HasColumnName("ch_actingcollectflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.Property<string>(entity => entity.IsSystem).HasColumnName("isSysPattern").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.AddToEntityMapping();
		}
	}
}

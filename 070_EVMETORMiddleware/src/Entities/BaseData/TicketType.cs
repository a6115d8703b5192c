/*
 * Maps a ticket type, with its name, face amount, type code and control flag, onto
 * selrofen_bt_ticket; every non-key column is optional.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class TicketType : BaseEntity
	{
		// Methods
		public TicketType()
		{
		}

		// Properties
		public virtual string TicketNo { get; set; }

		public virtual string TicketName { get; set; }

		public virtual decimal Faceamt { get; set; }

		public virtual string Type { get; set; }

		public virtual string ControlFlag { get; set; }
	}

	public class TicketTypeMap : EntityMappingConfiguration<TicketType>
	{
		public TicketTypeMap()
		{
			base.Table("selrofen_bt_ticket");
			// ch_ticketno is the key and carries no maximum length here, while PayModeMap caps its
			// own ch_ticketno column at four characters.
			base.Property<string>(entity => entity.TicketNo).HasColumnName("ch_ticketno").HasPrimaryKey().AddToEntityMapping();
			// The name uses a ch_ column of up to 20 characters rather than a vch_ one.
			base.Property<string>(entity => entity.TicketName).HasColumnName("ch_ticketname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            base.Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired(false).AddToEntityMapping();
			base.Property<string>(entity => entity.Type).HasColumnName("ch_tickettype").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			base.Property<string>(entity => entity.ControlFlag).HasColumnName("ch_controlflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			base.AddToEntityMapping();
		}
	}
}

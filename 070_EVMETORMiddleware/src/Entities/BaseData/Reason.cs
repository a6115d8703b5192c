/*
 * Maps a reason record, with a name of up to 50 characters and a type of up to 20, onto
 * selrofen_bt_reason.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class Reason : BaseEntity
	{
		// Methods
		public Reason()
		{
		}

		// Properties
		public virtual long FlowID { get; set; }

		public virtual string ReasonName { get; set; }

		public virtual string Type { get; set; }
	}

	public class ReasonMap : EntityMappingConfiguration<Reason>
	{
		public ReasonMap()
		{
			base.Table("selrofen_bt_reason");
			// FlowID is the only column in these maps marked with HasIdentity as well as
			// HasPrimaryKey.
			base.Property<long>(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
			base.Property<string>(entity => entity.ReasonName).HasColumnName("vch_reason").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
			// Type is free text of up to 20 characters in vch_type.
			base.Property<string>(entity => entity.Type).HasColumnName("vch_type").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			base.AddToEntityMapping();
		}
	}
}

/*
 * Maps the GenTicketAddtion entity onto the selrofen_u_gen_ticketAddtion table. Each Property call
 * gives one entity property a column name, a maximum length, and either a key flag or a required
 * setting. The finished configuration is then handed to the base class.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// All settings are applied in the constructor, so an instance is fully configured as soon as
    /// it is created; the class has no other members.
    /// </summary>
    public class GenTicketAddtionMap : EntityMappingConfiguration<GenTicketAddtion>
    {
        public GenTicketAddtionMap()
        {
            this.Table("selrofen_u_gen_ticketAddtion");
            // Genticketno and Id both carry HasPrimaryKey, so the key is composite: a row with
            // ticket number X and Id 1 and another with X and Id 2 are distinct, but a second row
            // with X and Id 1 would clash.
            this.Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasMaxLength(12).HasPrimaryKey();
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey();
            this.Property(entity => entity.Beginvalid).HasColumnName("dt_begin_valid").HasMaxLength(8).HasRequired(true);
            this.Property(entity => entity.Endvalid).HasColumnName("dt_end_valid").HasMaxLength(8).HasRequired(true);
            this.Property(entity => entity.Putcount).HasColumnName("num_putcount").HasMaxLength(4).HasRequired(true);
            this.Property(entity => entity.Quantity).HasColumnName("num_quantity").HasMaxLength(4).HasRequired(true);
            this.Property(entity => entity.Prefixcode).HasColumnName("ch_prefix_code").HasMaxLength(12).HasRequired(true);
            this.Property(entity => entity.Snum).HasColumnName("ch_snum").HasMaxLength(5).HasRequired(true);
            this.Property(entity => entity.Enum).HasColumnName("ch_enum").HasMaxLength(5).HasRequired(true);
            this.Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasMaxLength(255).HasRequired(true);
            this.Property(entity => entity.Operid).HasColumnName("ch_operid").HasMaxLength(6).HasRequired(true);
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(true);
            this.Property(entity => entity.Audit).HasColumnName("ch_audit").HasMaxLength(6).HasRequired(true);
            // AuditDate is the only column in this map passed HasRequired(false); every other
            // non-key column is required.
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasMaxLength(8).HasRequired(false);
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(true);

            // Called once, after all fifteen properties are declared, so the base class receives
            // the complete column list.
            base.AddToEntityMapping();
        }
    }
}

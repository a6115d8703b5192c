/*
 * Maps GenTicketAddtion onto the selrofen_u_gen_ticketAddtion table. The constructor builds one
 * fluent chain per property, and each chain ends in AddToEntityMapping. A chain sets the column
 * name, then either a key flag or a required flag, then a length. The base AddToEntityMapping is
 * called only after every chain has run. Unlike GenTicketMap, the key here spans two columns.
 * Every non-key column is required except the audit date.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using EVMETOR.Core.Data.Mapping;
    
    #endregion

    /// <summary>
    /// Mapping for GenTicketAddtion.
    /// </summary>
    public class GenTicketAddtionMap : EntityMappingConfiguration<GenTicketAddtion>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenTicketAddtionMap"/> class.
        /// </summary>
        public GenTicketAddtionMap()
        {
            this.Table("selrofen_u_gen_ticketAddtion");
            //Properties

            this.Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            // Id is marked as a key alongside Genticketno, so the key is the pair. For example,
            // Genticketno "A" with Id 1 and Genticketno "A" with Id 2 are two distinct keys.
            // Genticketno alone does not identify a row in this table.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Beginvalid).HasColumnName("dt_begin_valid").HasRequired(true).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.Endvalid).HasColumnName("dt_end_valid").HasRequired(true).HasMaxLength(8).AddToEntityMapping();

            // This column is num_putcount, while GenTicketMap maps its Putcount to int_putcount.
            // Check column names carefully when copying chains between the two maps.
            this.Property(entity => entity.Putcount).HasColumnName("num_putcount").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

            this.Property(entity => entity.Quantity).HasColumnName("num_quantity").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

            this.Property(entity => entity.Prefixcode).HasColumnName("ch_prefix_code").HasRequired(true).HasMaxLength(12).AddToEntityMapping();

            this.Property(entity => entity.Snum).HasColumnName("ch_snum").HasRequired(true).HasMaxLength(5).AddToEntityMapping();

            this.Property(entity => entity.Enum).HasColumnName("ch_enum").HasRequired(true).HasMaxLength(5).AddToEntityMapping();

            this.Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasRequired(true).HasMaxLength(255).AddToEntityMapping();

            this.Property(entity => entity.Operid).HasColumnName("ch_operid").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.Audit).HasColumnName("ch_audit").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

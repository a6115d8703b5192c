/*
 * Maps GenTicket onto the selrofen_u_gen_ticket table. Each property gets one fluent chain that
 * ends in AddToEntityMapping, and the base AddToEntityMapping runs after the last chain. A chain
 * gives the column name and, where called, a required flag and a maximum length. Chains without
 * HasMaxLength, such as those for the dates and amounts, declare no length. Only Ticketno,
 * Faceamt, Snum and Enum are marked required; every other non-key column is marked optional.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using EVMETOR.Core.Data.Mapping;
    
    #endregion

    /// <summary>
    /// Mapping for GenTicket.
    /// </summary>
    public class GenTicketMap : EntityMappingConfiguration<GenTicket>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenTicketMap"/> class.
        /// </summary>
        public GenTicketMap()
        {
            // Rows live in selrofen_u_gen_ticket. Genticketno is the only key, and no length is
            // declared for it here, although GenTicketAddtion caps the same ch_genticketno column
            // at 12.
            this.Table("selrofen_u_gen_ticket");
            //Properties

            this.Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Ticketno).HasColumnName("ch_ticketno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

            // Faceamt is required but, like Busamt, declares no length.
            this.Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired(true).AddToEntityMapping();

            this.Property(entity => entity.BeginValid).HasColumnName("dt_begin_valid").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.EndValid).HasColumnName("dt_end_valid").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Operid).HasColumnName("ch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.PrefixCode).HasColumnName("ch_prefix_code").HasRequired(false).HasMaxLength(12).AddToEntityMapping();

            // Snum and Enum share a 5-character cap and are required here, as they are in
            // GenTicketAddtionMap. Values copied between the two entities therefore satisfy both
            // declarations.
            this.Property(entity => entity.Snum).HasColumnName("ch_snum").HasRequired(true).HasMaxLength(5).AddToEntityMapping();

            this.Property(entity => entity.Enum).HasColumnName("ch_enum").HasRequired(true).HasMaxLength(5).AddToEntityMapping();

            // Jumplist allows 255 characters, the longest limit in this map. It is optional here,
            // although GenTicketAddtionMap marks it required.
            this.Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasRequired(false).HasMaxLength(255).AddToEntityMapping();

            this.Property(entity => entity.Putcount).HasColumnName("int_putcount").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Quantity).HasColumnName("num_quantity").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Busamt).HasColumnName("num_busamt").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.ControlFlag).HasColumnName("ch_controlflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.TicketName).HasColumnName("ch_ticketname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            this.Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            this.Property(entity => entity.Validflag).HasColumnName("ch_validflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.OverFlag).HasColumnName("ch_overflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // UseBeginTime and UseEndTime are strings of up to 20 characters. Their columns are
            // named exactly as the properties, without the type prefixes the other columns carry.
            this.Property(entity => entity.UseBeginTime).HasColumnName("UseBeginTime").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            this.Property(entity => entity.UseEndTime).HasColumnName("UseEndTime").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            // NumLength is a string limited to one character, so a value such as "12" exceeds its
            // declared length.
            this.Property(entity => entity.NumLength).HasColumnName("num_length").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

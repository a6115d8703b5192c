/*
 * Maps Handover onto the selrofen_u_handover table, with one fluent chain per property in the
 * constructor. The base AddToEntityMapping follows the last chain. Id is the only key and, unlike
 * FlowID in GiftExtendMap, carries no HasIdentity. The required columns are OperID, the two dates,
 * Delflag and UUID; the money columns and the remaining flags are optional.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using EVMETOR.Core.Data.Mapping;
    
    #endregion

    /// <summary>
    /// Mapping for UHandover.
    /// </summary>
    public class UHandoverMap : EntityMappingConfiguration<Handover>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UHandoverMap"/> class.
        /// </summary>
        public UHandoverMap()
        {
            this.Table("selrofen_u_handover");
            //Properties

            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            // dtBegin and dtEnd are declared as non-nullable DateTime, matching their required
            // flag. A Handover whose date was never set holds DateTime.MinValue rather than null.
            this.Property(entity => entity.dtBegin).HasColumnName("dt_begin").HasRequired(true).AddToEntityMapping();

            this.Property(entity => entity.dtEnd).HasColumnName("dt_end").HasRequired(true).AddToEntityMapping();

            this.Property(entity => entity.Spare).HasColumnName("num_spare").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.AcceptOperID).HasColumnName("vch_accept_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            // Memo allows 100 characters, twice the 50 allowed for the memo column in
            // GiftExtendMap.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();

            this.Property(entity => entity.Money).HasColumnName("num_money").HasRequired(false).AddToEntityMapping();

            // Upflag is optional here, while the Upflag columns in GiftExtendMap and
            // UHandoverDetailMap are required.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.Delflag).HasColumnName("ch_delflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.Reserve).HasColumnName("num_reserve").HasRequired(false).AddToEntityMapping();

            // Handtotal, Handalready, Handmoney and Diffmoney are all optional nullable decimals
            // with no declared length. This map sets no rule linking their values to one another.
            this.Property(entity => entity.Handtotal).HasColumnName("num_handtotal").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Handalready).HasColumnName("num_handalready").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Handmoney).HasColumnName("num_handmoney").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Diffmoney).HasColumnName("num_diffmoney").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

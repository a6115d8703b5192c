/*
 * Maps GiftExtend onto the selrofen_u_gift_extend table, with one chain per property in the
 * constructor. The base AddToEntityMapping is called after the last chain. The three decimal
 * amounts, the operator, the date and the memo are optional. Payno, Type, Upflag and UUID are
 * required.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using EVMETOR.Core.Data.Mapping;
    
    #endregion

    /// <summary>
    /// Mapping for GiftExtend.
    /// </summary>
    public class GiftExtendMap : EntityMappingConfiguration<GiftExtend>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GiftExtendMap"/> class.
        /// </summary>
        public GiftExtendMap()
        {
            // FlowID is the single key and the only key in these maps given HasIdentity as well as
            // HasPrimaryKey.
            this.Table("selrofen_u_gift_extend");
            //Properties

            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();

            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.Base).HasColumnName("num_base").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Balance).HasColumnName("num_balance").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Real).HasColumnName("num_real").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();

            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            // GiftExtend declares no UUID, so this property is inherited from BaseEntity. It is
            // required, with a 40-character limit.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

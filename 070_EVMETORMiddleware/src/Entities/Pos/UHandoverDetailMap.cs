/*
 * Maps HandoverDetail onto the selrofen_u_handover_detail table with one chain per property. The
 * base AddToEntityMapping is called once every chain has ended. Id is the single key column.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using EVMETOR.Core.Data.Mapping;
    
    #endregion

    /// <summary>
    /// Mapping for UHandoverDetail.
    /// </summary>
    public class UHandoverDetailMap : EntityMappingConfiguration<HandoverDetail>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UHandoverDetailMap"/> class.
        /// </summary>
        public UHandoverDetailMap()
        {
            this.Table("selrofen_u_handover_detail");
            //Properties

            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Paymode).HasColumnName("vch_paymode").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            // Count, Amount and Original chain no HasRequired or HasMaxLength call, so they carry
            // only a column name. Their C# types are nullable.
            this.Property(entity => entity.Count).HasColumnName("num_count").AddToEntityMapping();

            this.Property(entity => entity.Amount).HasColumnName("num_amount").AddToEntityMapping();

            this.Property(entity => entity.Original).HasColumnName("num_original").AddToEntityMapping();

            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            // MemberTypeNameAndNo sets a 50-character limit but no required flag.
            this.Property(entity => entity.MemberTypeNameAndNo).HasColumnName("vch_membertypenameandno").HasMaxLength(50).AddToEntityMapping();

            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired(true).HasMaxLength(8).AddToEntityMapping();

            // UUID is inherited from BaseEntity, since HandoverDetail declares none.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

/*
 * Maps the MemberTypeDeposit entity onto the t_hq_m_type_deposit table by configuring each
 * property in the constructor and registering the result with AddToEntityMapping at the end. Only
 * Flowid is the key, and the database generates it; TypeNo and Id are required, and every other
 * column is optional.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class MemberTypeDepositMap : EntityMappingConfiguration<MemberTypeDeposit>
    {
        public MemberTypeDepositMap()
        {
            Table("t_hq_m_type_deposit");

            // Flowid is both the identity and the sole primary key, so new rows get its value from
            // the database rather than from the caller.
            Property(entity => entity.Flowid)
                .HasColumnName("int_flowID")
                .HasMaxLength(4)
                .HasIdentity()
                .HasPrimaryKey()
            ;

            // The length of 2 matches ch_typeno in HqMMemberTypeMap, where TypeNo is the key of
            // the member type table.
            Property(entity => entity.TypeNo)
                .HasColumnName("ch_typeno")
                .HasRequired()
                .HasMaxLength(2)
            ;

            Property(entity => entity.Id)
                .HasColumnName("int_id")
                .HasRequired()
                .HasMaxLength(10)                
            ;

            Property(entity => entity.Begin)
                .HasColumnName("num_begin")
                .HasRequired(false)
                .HasMaxLength(9)                
            ;

            Property(entity => entity.End)
                .HasColumnName("num_end")
                .HasRequired(false)
                .HasMaxLength(9)                
            ;

            Property(entity => entity.Deposit)
                .HasColumnName("num_deposit")
                .HasRequired(false)
                .HasMaxLength(9)                
            ;

            Property(entity => entity.Operid)
                .HasColumnName("vch_operid")
                .HasRequired(false)
                .HasMaxLength(6)                                
            ;

            Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)                                
            ;

            Property(entity => entity.Rate)
                .HasColumnName("num_rate")
                .HasRequired(false)
                .HasMaxLength(9)                
            ;

            Property(entity => entity.Depositno)
                .HasColumnName("ch_depositno")
                .HasRequired(false)
                .HasMaxLength(30)                
            ;

            // Kept as the last step of the constructor, after all ten columns are configured.
            AddToEntityMapping();
        }
    }
}

/*
 * Records one point entry for a member and maps it onto table t_hq_m_point. VipServerPointLog
 * carries the values as virtual properties. VipServerPointLogMap's constructor registers each of
 * its 12 properties with a column, then completes the entity with a final AddToEntityMapping call.
 * Besides the key, Memberno (up to 20 characters) and the one-character Type are the only columns
 * marked non-nullable.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipServerPointLog : BaseEntity
    {
        /// <summary>
        /// FlowID is a long marked as both identity and primary key, so each entry is identified by
        /// its own identity value and not by member number.
        /// </summary>
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Type { get; set; }

        public virtual string Payno { get; set; }

        /// <summary>
        /// Point and FlowAmt are nullable decimals with no length set in the map, so an entry may
        /// carry neither.
        /// </summary>
        public virtual decimal? Point { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Branchno { get; set; }

        public virtual string Upflag { get; set; }

        public virtual string Cardno { get; set; }

        public virtual decimal? FlowAmt { get; set; }
    }

    public class VipServerPointLogMap : EntityMappingConfiguration<VipServerPointLog>
    {
        public VipServerPointLogMap()
        {
            Table("t_hq_m_point");

            Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();
            Property(entity => entity.Memberno)
                .HasColumnName("vch_memberno")
                .IsNullAllowed(false)
                .HasMaxLength(20)
                .AddToEntityMapping();
            Property(entity => entity.Type).HasColumnName("ch_type").IsNullAllowed(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).AddToEntityMapping();

            Property(entity => entity.Point).HasColumnName("num_point").AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(50).AddToEntityMapping();
            // OperID (6 characters) and Branchno (4 characters) use the same lengths as the
            // matching columns in the member amount mapping.
            Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.Operdate).HasColumnName("dt_operdate").AddToEntityMapping();
            Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasMaxLength(25).AddToEntityMapping();

            // flow_amt is the only column in this map without a type prefix.
            Property(entity => entity.FlowAmt).HasColumnName("flow_amt").AddToEntityMapping();

            AddToEntityMapping();
        }
    }

}

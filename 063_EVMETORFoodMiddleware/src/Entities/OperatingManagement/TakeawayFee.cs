/*
 * Describes a takeaway fee row for a branch and maps it onto t_hq_takeawayfee. Each row has a
 * Start and End amount, a one-character type and a fee. Rows are keyed by FlowId alone, which is
 * flagged as identity, so one branch can have many rows.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class TakeawayFee : BaseEntity
    {
        public virtual int FlowId { get; set; }

        public virtual string BranchNo { get; set; }

        /// <summary>
        /// Start and End are decimals with a max length of 9, the same as Fee.
        /// </summary>
        public virtual decimal Start { get; set; }

        public virtual decimal End { get; set; }

        public virtual string Type { get; set; }

        public virtual decimal Fee { get; set; }
    }

    public class TakeawayFeeMap : EntityMappingConfiguration<TakeawayFee>
    {
        public TakeawayFeeMap()
        {
            this.Table("t_hq_takeawayfee");
            // FlowId is the only property here marked with HasIdentity, besides being the sole
            // key.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(16).HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // BranchNo is not part of the key, so rows for one branch are told apart only by
            // FlowId.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Start).HasColumnName("num_start").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.End).HasColumnName("num_end").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Fee).HasColumnName("num_fee").HasMaxLength(9).AddToEntityMapping();
            // Runs after all six properties are registered.
            this.AddToEntityMapping();
        }
    }
}

/*
 * Defines the TakeawayFee row type and TakeawayFeeMap, which binds it to t_hq_takeawayfee.
 * TakeawayFee holds a flow id, branch number, Start and End decimals, a type code and a fee; the
 * map links each property to a lower-case column, makes FlowId the primary key, then makes the
 * entity-level AddToEntityMapping call.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    [Serializable]
    public class TakeawayFee : BaseEntity
    {
        /// <summary>
        /// int_flowid
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// ch_branchno
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// num_Start
        /// </summary>
        public virtual decimal Start { get; set; }
        /// <summary>
        /// num_End
        /// </summary>
        public virtual decimal End { get; set; }
        /// <summary>
        /// ch_Type
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// num_Fee
        /// </summary>
        public virtual decimal Fee { get; set; }
    }

    public class TakeawayFeeMap : EntityMappingConfiguration<TakeawayFee>
    {
        public TakeawayFeeMap()
        {
            //table
            this.Table("t_hq_takeawayfee");

            // No column in this map sets HasRequired either way, unlike ShortCutMap, which sets it
            // on every column.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).AddToEntityMapping();
            // The property comments spell num_Start and num_End with capitals, but the mapping
            // uses the lower-case strings given here.
            this.Property(entity => entity.Start).HasColumnName("num_start").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.End).HasColumnName("num_end").HasMaxLength(9).AddToEntityMapping();
            // The type code is limited to one character.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Fee).HasColumnName("num_fee").HasMaxLength(9).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}

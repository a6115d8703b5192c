/*
 * Defines the record type for a collected ticket and its mapping onto selrofen_u_collect_ticket.
 * CollectTicket is a plain serializable entity with virtual properties, and each carries a comment
 * naming its column. CollectTicketMap ties those properties to their columns in its constructor,
 * then calls the base AddToEntityMapping. FlowId is the sole key, and every other mapped column is
 * marked required.
 */
using System;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 券收取表
    /// </summary>
    [Serializable]
    public class CollectTicket : BaseEntity
    {
        // int_flowid
        public virtual int FlowId { get; set; }
        // ch_snum_no
        public virtual string SnumNo { get; set; }
        // ch_genticketno
        public virtual string GenTicketNo { get; set; }
        // ch_billno
        public virtual string BillNo { get; set; }
        // ch_payno
        public virtual string PayNo { get; set; }
        // num_faceamt
        public virtual decimal Faceamt { get; set; }
        // dt_operdate
        public virtual DateTime OperDate { get; set; }
        // num_payamt
        public virtual decimal Payamt { get; set; }
        // int_count
        public virtual int Count { get; set; }
        // ch_ticketno
        public virtual string TicketNo { get; set; }
        // ch_branchno
        public virtual string BranchNo { get; set; }
    }

    /// <summary>
    /// 券收取表映射
    /// </summary>
    public class CollectTicketMap : EntityMappingConfiguration<CollectTicket>
    {
        /// <summary>
        /// Each property is configured once, in declaration order, and no column is left optional.
        /// Inserting a row therefore needs all eleven values supplied.
        /// </summary>
        public CollectTicketMap()
        {
            // The table name must match the database exactly.
            this.Table("selrofen_u_collect_ticket");

            // FlowId alone identifies a row. Unlike the checkout map, there is no branch and pay
            // number pair in the key, even though both values are stored.
            Property(entity => entity.FlowId).HasColumnName("int_flowid")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // SnumNo allows up to 255 characters, the widest text column in this map.
            Property(entity => entity.SnumNo).HasColumnName("ch_snum_no").HasRequired(true)
                .HasMaxLength(255)
                .AddToEntityMapping();

            Property(entity => entity.GenTicketNo).HasColumnName("ch_genticketno").HasRequired(true)
                .HasMaxLength(120)
                .AddToEntityMapping();

            Property(entity => entity.BillNo).HasColumnName("ch_billno").HasRequired(true)
                .HasMaxLength(15)
                .AddToEntityMapping();

            Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(true)
                .HasMaxLength(15)
                .AddToEntityMapping();

            // Faceamt and Payamt are decimal columns with no length cap, and both are required.
            Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.Payamt).HasColumnName("num_payamt").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.Count).HasColumnName("int_count").HasRequired(true)
                .AddToEntityMapping();

            // TicketNo is capped at 4 characters, while GenTicketNo allows 120. Longer ticket
            // identifiers belong in GenTicketNo.
            Property(entity => entity.TicketNo).HasColumnName("ch_ticketno").HasRequired(true)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // BranchNo is required and limited to 4 characters, but it is not part of the key
            // here.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(true)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // This base call runs after all eleven property chains.
            base.AddToEntityMapping();
        }
    }
}

/*
 * Defines a serializable collected-ticket record and maps it onto selrofen_u_collect_ticket,
 * registering each chain before the final base.AddToEntityMapping call. Every non-key column is
 * registered with HasRequired(), unlike the checkout master map, where most columns pass false.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    [Serializable]
    public class CollectTicket : BaseEntity
    {
        /// <summary>
        /// This integer key comes from int_flowid and is the only HasPrimaryKey column. BranchNo is
        /// an ordinary column here, so rows are not keyed per branch the way CheckoutMaster_Hq rows
        /// are.
        /// </summary>
        public virtual int FlowId { get; set; }

        public virtual string SnumNo { get; set; }

        public virtual string GenTicketNo { get; set; }

        /// <summary>
        /// BillNo and PayNo are limited to 15 characters, the same limit CheckoutMaster_HqMap gives
        /// ch_billno.
        /// </summary>
        public virtual string BillNo { get; set; }

        public virtual string PayNo { get; set; }

        /// <summary>
        /// Faceamt and Payamt are separate required decimals, so the paid amount is stored beside
        /// the face amount rather than computed from it.
        /// </summary>
        public virtual decimal Faceamt { get; set; }

        public virtual DateTime OperDate { get; set; }

        public virtual decimal Payamt { get; set; }

        public virtual int Count { get; set; }

        public virtual string TicketNo { get; set; }

        public virtual string BranchNo { get; set; }
    }

    public class CollectTicketMap : EntityMappingConfiguration<CollectTicket>
    {
        public CollectTicketMap()
		{ 
		    this.Table("selrofen_u_collect_ticket");
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.SnumNo).HasColumnName("ch_snum_no").HasMaxLength(255).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.GenTicketNo).HasColumnName("ch_genticketno").HasMaxLength(120).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.BillNo).HasColumnName("ch_billno").HasMaxLength(15).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasMaxLength(15).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Payamt).HasColumnName("num_payamt").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Count).HasColumnName("int_count").HasRequired().AddToEntityMapping();
            // TicketNo and BranchNo are each limited to 4 characters.
            this.Property(entity => entity.TicketNo).HasColumnName("ch_ticketno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired().HasMaxLength(4).AddToEntityMapping();
			base.AddToEntityMapping();
        }
    }
}

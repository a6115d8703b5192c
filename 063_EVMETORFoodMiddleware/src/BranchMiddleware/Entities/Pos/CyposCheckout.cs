/*
 * Defines a serializable checkout master record and the mapping that ties it to the
 * cyhq_u_checkout_master table. The entity is a set of virtual auto-properties on BaseEntity. The
 * map's constructor registers each property with its column name, key, required flag and length
 * limit, using one fluent chain per property that ends in AddToEntityMapping. After all the
 * property chains, base.AddToEntityMapping runs once, so the chain for any new property belongs
 * before that final call.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    /// <summary>
    /// A row is identified by the pair BranchNo and Payno, which is the key the map below
    /// registers, so the same Payno can appear under different branches.
    /// </summary>
    [Serializable]
    public class CheckoutMaster_Hq : BaseEntity
    {
        public virtual string BranchNo { get; set; }

        public virtual string Payno { get; set; }

        public virtual string Billno { get; set; }

        public virtual string Tableno { get; set; }

        public virtual decimal Cost { get; set; }

        public virtual decimal Discount { get; set; }

        public virtual decimal Present { get; set; }

        public virtual decimal PayDiscount { get; set; }

        public virtual decimal Allowance { get; set; }

        public virtual string State { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime DtOperdate { get; set; }

        public virtual string Cancel { get; set; }

        /// <summary>
        /// This is the only nullable date here, matching the dt_cancel mapping. DtOperdate and
        /// DtDate are plain DateTime, so an instance that never sets them holds DateTime.MinValue.
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }

        public virtual string Computer { get; set; }

        public virtual decimal Gift { get; set; }

        public virtual decimal Invoice { get; set; }

        public virtual string Bustype { get; set; }

        public virtual string Giftflag { get; set; }

        public virtual string Upflag { get; set; }

        public virtual DateTime DtDate { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string Hq { get; set; }

        public virtual string Unpayno { get; set; }

        /// <summary>
        /// The column has a 40-character limit, and a Guid's standard hyphenated text is 36
        /// characters, so it fits.
        /// </summary>
        public virtual Guid UUID { get; set; }

        public virtual string PosNo { get; set; }

        public virtual string SxId { get; set; }

        public virtual decimal NumReceived { get; set; }

    }

    /// <summary>
    /// Each Property call takes a lambda that selects the member, so renaming a property keeps it
    /// bound to its column name string.
    /// </summary>
    public class CheckoutMaster_HqMap : EntityMappingConfiguration<CheckoutMaster_Hq>
    {
        public CheckoutMaster_HqMap()
        {
            this.Table("cyhq_u_checkout_master");
            // BranchNo and Payno both call HasPrimaryKey, which gives a two-column key. Changing
            // either chain changes how rows are identified.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasPrimaryKey().AddToEntityMapping();
            // Billno and Tableno are required, with limits of 15 and 4 characters.
            // CollectTicketMap uses the same 15-character limit for its ch_billno.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired().HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            // The amount columns pass false to HasRequired, but the C# properties are non-nullable
            // decimals, so an instance built in code carries 0 for any amount it never sets.
            this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Discount).HasColumnName("num_discount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Present).HasColumnName("num_present").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayDiscount).HasColumnName("num_pay_discount").HasRequired(false).AddToEntityMapping();
            // Allowance is the one amount column registered with HasRequired() and no argument,
            // unlike its neighbours.
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Gift).HasColumnName("num_gift").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Invoice).HasColumnName("num_invoice").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Giftflag).HasColumnName("ch_giftflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.DtDate).HasColumnName("dt_date").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Hq).HasColumnName("ch_hq").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Unpayno).HasColumnName("ch_unpayno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasColumnName("vch_posno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SxId).HasColumnName("sx_id").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired(false).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}

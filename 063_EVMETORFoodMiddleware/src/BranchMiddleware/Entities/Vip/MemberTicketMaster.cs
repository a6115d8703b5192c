using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region MemberTicketMaster
    [Serializable]
    public class MemberTicketMaster : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTicketMaster"/> class.
        /// </summary>
        public MemberTicketMaster():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the TicketNo.
        /// </summary>
        public virtual System.String TicketNo { get; set; }

        /// <summary>
        /// Gets or sets the TicketName.
        /// </summary>
        public virtual System.String TicketName { get; set; }

        /// <summary>
        /// Gets or sets the OperId.
        /// </summary>
        public virtual System.String OperId { get; set; }

        /// <summary>
        /// Gets or sets the OperDate.
        /// </summary>
        public virtual System.DateTime? OperDate { get; set; }

        /// <summary>
        /// Gets or sets the BranchNo.
        /// </summary>
        public virtual System.String BranchNo { get; set; }

        /// <summary>
        /// Gets or sets the PayNo.
        /// </summary>
        public virtual System.String PayNo { get; set; }

        /// <summary>
        /// Gets or sets the IsBranchLimit.
        /// </summary>
        public virtual System.String IsBranchLimit { get; set; }

        /// <summary>
        /// Gets or sets the TicketDescription.
        /// </summary>
        public virtual System.String TicketDescription { get; set; }
        #endregion
    }
    /// <summary>
    /// Maps voucher definitions; each definition keys the voucher rows that share its TicketNo.
    /// </summary>
    public class MemberTicketMasterMap : EntityMappingConfiguration<MemberTicketMaster>
    {
        public MemberTicketMasterMap()
        {
            // Table & Column Mappings
            this.Table("t_m_member_ticket_master");
            //主键
            this.Property(d => d.TicketNo).HasColumnName(@"ch_ticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(d => d.TicketName).HasColumnName(@"vch_ticketname").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(d => d.OperId).HasColumnName(@"vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(d => d.OperDate).HasColumnName(@"dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(d => d.BranchNo).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // PayNo here allows 20 characters while the member voucher row allows 15, so a value
            // that fits here can be too long there.
            this.Property(d => d.PayNo).HasColumnName(@"vch_payno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // IsBranchLimit is a one-character flag; when it is set, the accepted branches come
            // from the use-branch table.
            this.Property(d => d.IsBranchLimit).HasColumnName(@"IsBranchLimit").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Description allows up to 1000 characters, far more than any other text column in
            // these maps.
            this.Property(d => d.TicketDescription).HasColumnName(@"vch_TicketDescription").HasRequired(false).HasMaxLength(1000).AddToEntityMapping();

            // Must stay after the column mappings so that all of them are part of the registered
            // mapping.
            this.AddToEntityMapping();
        }
    }
    #endregion
}

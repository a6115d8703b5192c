using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region MemberTicketUseBranch
    [Serializable]
    public class MemberTicketUseBranch : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTicketUseBranch"/> class.
        /// </summary>
        public MemberTicketUseBranch():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the Ticketno.
        /// </summary>
        public virtual System.String Ticketno { get; set; }

        /// <summary>
        /// Gets or sets the UseBranchNo.
        /// </summary>
        public virtual System.String UseBranchNo { get; set; }
        #endregion
    }
    /// <summary>
    /// Pairs a voucher definition with a branch that accepts it; one row per voucher and branch
    /// pair.
    /// </summary>
    public class MemberTicketUseBranchMap : EntityMappingConfiguration<MemberTicketUseBranch>
    {
        public MemberTicketUseBranchMap()
        {
            //表名
            this.Table("t_m_member_ticket_usebranch");

            //映射
            this.Property(d => d.Ticketno).HasColumnName(@"ch_ticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Both columns form the key, so listing the same branch twice for a voucher collides
            // on insert.
            this.Property(d => d.UseBranchNo).HasColumnName(@"UseBranchNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // Registers the mapping after both key columns are defined.
            this.AddToEntityMapping();
        }
    }
    #endregion
}

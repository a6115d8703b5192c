/*
 * Records which branches may use a ticket, mapping MemberTicketUseBranch to
 * t_m_member_ticket_usebranch with one row per ticket and branch pair.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    public class MemberTicketUseBranchMap : EntityMappingConfiguration<MemberTicketUseBranch>
    {
        public MemberTicketUseBranchMap()
        {
            Table("t_m_member_ticket_usebranch");
            // Both columns are keys, so each pair is unique. A ticket limited to three branches
            // has three rows, and adding the same branch twice collides with the key.
            Property(entity => entity.Ticketno)
                .HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey();
            Property(entity => entity.UseBranchNo)
                .HasColumnName("UseBranchNo").HasMaxLength(4).HasPrimaryKey();
        }
    }

    /// <summary>
    /// 经营卡存券使用门店
    /// </summary>
    [Serializable]
    public class MemberTicketUseBranch : BaseEntity
    {
        /// <summary>
        /// 券编号
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// 使用门店编号
        /// </summary>
        public virtual string UseBranchNo { get; set; }
    }
}

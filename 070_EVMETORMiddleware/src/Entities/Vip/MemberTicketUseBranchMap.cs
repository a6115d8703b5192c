/*
 * Maps MemberTicketUseBranch to t_m_member_ticket_usebranch with both properties as key columns,
 * so each ticket and branch pair is stored only once; the lengths 12 and 4 match the ticket and
 * branch columns in MemberTicketMap.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class MemberTicketUseBranchMap : EntityMappingConfiguration<MemberTicketUseBranch>
    {
        public MemberTicketUseBranchMap()
        {
            Table("t_m_member_ticket_usebranch");
            this.Property(t => t.Ticketno).HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.UseBranchNo).HasColumnName("UseBranchNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}

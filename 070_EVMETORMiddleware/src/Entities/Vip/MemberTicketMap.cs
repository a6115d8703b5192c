/*
 * Binds the MemberTicket properties to table t_m_member_ticket. Each fluent chain names a column,
 * whether it is required and a length, then calls AddToEntityMapping, and the constructor ends
 * with one more AddToEntityMapping once all thirteen properties are listed.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class MemberTicketMap : EntityMappingConfiguration<MemberTicket>
    {
        public MemberTicketMap()
        {
            Table("t_m_member_ticket");

            // TicketNo and MemberNo both call HasPrimaryKey, so the key spans two columns: one
            // ticket number may appear under many member numbers and one member under many
            // tickets, but each pair only once.
            Property(t => t.TicketNo).HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            Property(t => t.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            Property(t => t.Ticket).HasColumnName("num_ticket").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            Property(t => t.Amt).HasColumnName("num_amt").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            Property(t => t.Begin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(t => t.End).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(t => t.PayNo).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            Property(t => t.Cost).HasColumnName("num_cost").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(t => t.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Ticket, Amt and Flag are the only columns marked required; every other non-key
            // column is optional.
            Property(t => t.Flag).HasColumnName("ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // These last three column names carry no ch_, vch_, num_ or dt_ prefix, unlike the
            // others in this map.
            Property(t => t.MarkingTagNo).HasColumnName("MarkingTagNo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            Property(t => t.RealCost).HasColumnName("real_cost").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            Property(t => t.Memo).HasColumnName("memo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// Maps MemberTicketMaster onto t_m_member_ticket_master, keyed by ticket number alone.
    /// </summary>
    public class MemberTicketMasterMap : EntityMappingConfiguration<MemberTicketMaster>
    {
        public MemberTicketMasterMap()
        {
            Table("t_m_member_ticket_master");

            // TicketNo is marked as an identity key, so its value is expected from the database,
            // not set by callers on insert.
            this.Property(t => t.TicketNo).HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey().HasIdentity().AddToEntityMapping();
            this.Property(t => t.TicketName).HasColumnName("vch_ticketname").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(t => t.OperId).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(t => t.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(t => t.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(t => t.PayNo).HasColumnName("vch_payno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // IsBranchLimit is one character and optional; branches for a ticket are listed in
            // t_m_member_ticket_usebranch.
            this.Property(t => t.IsBranchLimit).HasColumnName("IsBranchLimit").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.TicketDescription).HasColumnName("vch_TicketDescription").HasRequired(false).HasMaxLength(1000).AddToEntityMapping();

            // Registers the mapping after all properties are added.
            AddToEntityMapping();
        }
    }
}

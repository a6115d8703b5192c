/*
 * Binds MemberSaleTicketSet to table t_hq_m_sale_ticket_set with one fluent chain per property.
 * Each chain names the column, sets a length and a required rule, and registers it with
 * AddToEntityMapping, and the final call registers the entity itself. FlowId is the identity
 * primary key, only Id and Way are marked required, and every other column is optional.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    public class MemberSaleTicketSetMap : EntityMappingConfiguration<MemberSaleTicketSet>
    {
        public MemberSaleTicketSetMap()
        {
            this.Table("t_hq_m_sale_ticket_set");

            // FlowId is the identity primary key, while Id below is a separate int column, so
            // lookups by primary key use FlowId.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid")
                .HasMaxLength(4).HasPrimaryKey()
                .HasIdentity()
                .AddToEntityMapping();

            this.Property(entity => entity.Id).HasColumnName("int_id")
                .HasMaxLength(4).IsRequired()
                .AddToEntityMapping();

            // Way is limited to one character and is one of only two columns, with Id, that are
            // marked required.
            this.Property(entity => entity.Way).HasColumnName("ch_way")
                .HasMaxLength(1).IsRequired()
                .AddToEntityMapping();

            this.Property(entity => entity.TicketNo).HasColumnName("ch_ticketno")
                .HasMaxLength(12).IsRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.TicketName).HasColumnName("vch_ticketname")
                .HasMaxLength(50).IsRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.FavType).HasColumnName("ch_favtype")
                .HasMaxLength(1).IsRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Ticket).HasColumnName("num_ticket")
                .HasMaxLength(4).IsRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Day).HasColumnName("num_day")
                .HasMaxLength(4).IsRequired(false)
                .AddToEntityMapping();  

            this.Property(entity => entity.OperId).HasColumnName("vch_operid")
                .HasMaxLength(6).IsRequired(false)
                .AddToEntityMapping();

            // Every date column here uses length 8. OperDate is optional in the map even though
            // the entity property is a non-nullable DateTime, and Amt and TicketAmt below pair the
            // same way with non-nullable decimals.
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate")
                .HasMaxLength(8).IsRequired(false)
                .AddToEntityMapping();  

            this.Property(entity => entity.Amt).HasColumnName("num_amt")
               .HasMaxLength(9).IsRequired(false)
               .AddToEntityMapping();

            this.Property(entity => entity.TicketAmt).HasColumnName("num_ticket_amt")
               .HasMaxLength(9).IsRequired(false)
               .AddToEntityMapping();

            // Message allows up to 600 characters and TicketDescription below up to 1000, the two
            // longest columns.
            this.Property(entity => entity.Message).HasColumnName("vch_message")
               .HasMaxLength(600).IsRequired(false)
               .AddToEntityMapping();

            this.Property(entity => entity.DBegin).HasColumnName("dt_begin")
               .HasMaxLength(8).IsRequired(false)
               .AddToEntityMapping();

            this.Property(entity => entity.DEnd).HasColumnName("dt_end")
               .HasMaxLength(8).IsRequired(false)
               .AddToEntityMapping();

            // dt_btime and dt_etime are columns of their own beside dt_begin and dt_end, so the
            // date range and the time range are stored separately.
            this.Property(entity => entity.DBeginTime).HasColumnName("dt_btime")
               .HasMaxLength(8).IsRequired(false)
               .AddToEntityMapping();

            this.Property(entity => entity.DEndTime).HasColumnName("dt_etime")
               .HasMaxLength(8).IsRequired(false)
               .AddToEntityMapping();  

            // IsBranchLimit and TicketDescription use the property name as the column name, unlike
            // the prefixed columns above.
            this.Property(entity => entity.IsBranchLimit).HasColumnName("IsBranchLimit")
               .HasMaxLength(1).IsRequired(false)
               .AddToEntityMapping(); 

            this.Property(entity => entity.TicketDescription).HasColumnName("TicketDescription")
              .HasMaxLength(1000).IsRequired(false)
              .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}

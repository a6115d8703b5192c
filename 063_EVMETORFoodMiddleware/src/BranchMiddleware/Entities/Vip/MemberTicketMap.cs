/*
 * Maps the MemberTicket entity onto table t_m_member_ticket, giving each property its column name,
 * length, required setting and key role. All mapping happens in the constructor: each property
 * chain registers itself through AddToEntityMapping, and one last call registers the configuration
 * as a whole.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region MemberTicket
    public class MemberTicketMap : EntityMappingConfiguration<MemberTicket>
    {
        public MemberTicketMap()
        {
            //表名
            this.Table("t_m_member_ticket");

            //映射
            this.Property(d => d.TicketNo).HasColumnName(@"ch_ticketno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Together with TicketNo this forms a two-column primary key. One ticket number can
            // therefore appear in several rows, as long as each row has a different member number.
            this.Property(d => d.MemberNo).HasColumnName(@"vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // Ticket and Amt are the only required numeric columns; Cost and RealCost below are
            // mapped as not required.
            this.Property(d => d.Ticket).HasColumnName(@"num_ticket").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(d => d.Amt).HasColumnName(@"num_amt").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(d => d.Begin).HasColumnName(@"dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(d => d.End).HasColumnName(@"dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(d => d.PayNo).HasColumnName(@"ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(d => d.Cost).HasColumnName(@"num_cost").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(d => d.BranchNo).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(d => d.Flag).HasColumnName(@"ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // From here on, several columns reuse the property name as the column name as it
            // stands.
            this.Property(d => d.MarkingTagNo).HasColumnName(@"MarkingTagNo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(d => d.RealCost).HasColumnName(@"real_cost").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(d => d.Memo).HasColumnName(@"memo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(d => d.use_fw).HasColumnName(@"use_fw").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // These two counters are mapped without a maximum length, so only the column name and
            // the not-required setting apply to them.
            this.Property(d => d.num_preday_cnt).HasColumnName(@"num_preday_cnt").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.num_prebill_cnt).HasColumnName(@"num_prebill_cnt").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.week).HasColumnName(@"week").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(d => d.vch_use_day).HasColumnName(@"vch_use_day").HasRequired(false).HasMaxLength(200).AddToEntityMapping();

            // Called once, after every property line above has registered itself.
            this.AddToEntityMapping();
        }
    }
    #endregion
}

/*
 * Maps the ChainMaster header entity onto t_st_chain_master, with one fluent chain per property
 * followed by a final base AddToEntityMapping call. The key is SheetNo plus BranchNo, which have
 * the same column names and lengths (12 and 4) as the first two parts of the key in
 * ChainDetailMap. Only Target, Type, ValidDate and Operdate are marked required; every other
 * non-key column is optional.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Stm
{    
	public class ChainMasterMap : EntityMappingConfiguration<ChainMaster>
    {
        public ChainMasterMap()
        {
			this.Table("t_st_chain_master");
            
			// SheetNo allows 12 characters; VoucherNo and BalanceNo below use the same length.
			this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasPrimaryKey().HasMaxLength(12)
                .AddToEntityMapping();
			
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().HasMaxLength(4)
                .AddToEntityMapping();
			
			// Target is required and, at 4 characters, has the same length as BranchNo.
			this.Property(entity => entity.Target).HasColumnName("ch_target").HasMaxLength(4).HasRequired()
                .AddToEntityMapping();
			
			// Type holds up to 2 characters here, whereas VoucherPurMasterMap limits its ch_type
			// column to 1.
			this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(2).HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).HasRequired(false)
                .AddToEntityMapping();
			
			// ValidDate and Operdate are non-nullable DateTime properties and the only required
			// date columns. Every optional date further down is DateTime? in the entity, so an
			// unset value stays null instead of defaulting to DateTime.MinValue.
			this.Property(entity => entity.ValidDate).HasColumnName("dt_valid").HasRequired()
                .AddToEntityMapping();
			
			// The person codes (Principal, OperId, AuditorId and the numbered principal and
			// auditing fields) are all capped at 6 characters.
			this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			// This column is spelled vch_operId here and vch_operID in VoucherPurMasterMap; keep
			// each string exactly as written.
			this.Property(entity => entity.OperId).HasColumnName("vch_operId").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired()
                .AddToEntityMapping();
			
			// AuditorId is stored in vch_auditing, not in a column named after the property.
			this.Property(entity => entity.AuditorId).HasColumnName("vch_auditing").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false)
                .AddToEntityMapping();
			
			// Memo allows 400 characters, while Memo1 and Memo2 further down allow only 60.
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(400).HasRequired(false)
                .AddToEntityMapping();
			
			// State, Send, Process and Payflag are all single-character codes.
			this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasMaxLength(12).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Send).HasColumnName("ch_send").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
			
			// CostPlan is a nullable decimal in the entity, which matches its optional column.
			this.Property(entity => entity.CostPlan).HasColumnName("num_cost_plan").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Principal1).HasColumnName("vch_principal1").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Principal2).HasColumnName("vch_principal2").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Auditing1).HasColumnName("vch_auditing1").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Auditing2).HasColumnName("vch_auditing2").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Audit1).HasColumnName("dt_audit1").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Audit2).HasColumnName("dt_audit2").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasMaxLength(60).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasMaxLength(60).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Month1).HasColumnName("dt_month1").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Month2).HasColumnName("dt_month2").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Month3).HasColumnName("dt_month3").HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Process).HasColumnName("ch_process").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();			
  			
			// Called after every property above has been registered.
			base.AddToEntityMapping();
        }
    }
}

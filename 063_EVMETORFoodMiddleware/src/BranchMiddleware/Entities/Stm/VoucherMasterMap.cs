/*
 * Maps VoucherMaster onto t_hq_st_voucher_master with Brno and Voucherno as the two key columns,
 * in the same fluent style as VoucherDetailMap. Deptno, State, Type and IncomeStockType are marked
 * required, and every other mapped non-key property is optional. State, Type and the three flag
 * columns are limited to one character, and Memo is limited to 500.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	public class VoucherMasterMap: EntityMappingConfiguration<VoucherMaster>
	{
		public VoucherMasterMap()
		{
            Table("t_hq_st_voucher_master");
            // Key columns carry no required flag; HasPrimaryKey gives their key role, and their
            // lengths of 4 and 12 equal those in VoucherDetailMap.
            this.Property(entity => entity.Brno).HasColumnName("ch_brno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Voucherno).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Deptno2).HasColumnName("ch_deptno2").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Providerno).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Stockno).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            // num_LessAmt keeps its mixed case, as do vch_operID and int_IncomeStockType further
            // down.
            this.Property(entity => entity.LessAmt).HasColumnName("num_LessAmt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Fetchflag).HasColumnName("ch_fetchflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).AddToEntityMapping();
            // Branchno is a separate four-character column from the key Brno, though both have
            // length 4.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Sheetamt).HasColumnName("num_sheetamt").HasRequired(false).AddToEntityMapping();
            // Stocker allows 16 characters, more than the six allowed for Principal, Auditing and
            // OperID.
            this.Property(entity => entity.Stocker).HasColumnName("vch_stocker").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            // IncomeStockType is a non-nullable int, so the property holds 0 unless the caller
            // sets it, which matches its required flag.
            this.Property(entity => entity.IncomeStockType).HasColumnName("int_IncomeStockType").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            // The closing call comes after every property chain, as in the other maps.
            this.AddToEntityMapping();
		}
	}
}

/*
 * Maps DcenterMaster onto t_st_dc_master, the header of a distribution-center voucher keyed by a
 * 16-character voucher number. It holds two center numbers and two storage numbers, principal,
 * related voucher, state, type, auto flag, month, amount and amount state, operator, audit fields,
 * memo, apply flag and print count. Properties are added one by one and the base
 * AddToEntityMapping call comes last.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
    public class DcenterMasterMap : EntityMappingConfiguration<DcenterMaster>
	{

		public DcenterMasterMap()
		{
            this.Table("t_st_dc_master");
			this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasPrimaryKey().HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.DcenterNo).HasColumnName("ch_dcno").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.DcenterNo2).HasColumnName("ch_dcno2").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			// StorageNo and StorageNo2 map to columns ch_deptno and ch_deptno2.
			this.Property(entity => entity.StorageNo).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.StorageNo2).HasColumnName("ch_deptno2").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.RelVoucherNo).HasColumnName("ch_relvoucherNo").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
			// State carries a [Readonly] attribute on the entity, yet it is mapped here like the
			// other required columns.
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.IsAuto).HasColumnName("ch_isauto").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			// Month and OperDate are nullable DateTime on the entity but are passed
			// HasRequired(true).
			this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.AmountState).HasColumnName("ch_amtstate").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			// Amount maps to num_sheetamt; the entity constructor sets it to 0.
			this.Property(entity => entity.Amount).HasColumnName("num_sheetamt").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operId").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.AuditId).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			this.Property(entity => entity.ApplyFlg).HasColumnName("vch_applyflg").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			// PrintNum is the only property here with no HasMaxLength call; it is a nullable Int32
			// on the entity.
			this.Property(entity => entity.PrintNum).HasColumnName("print_num").HasRequired(false).AddToEntityMapping();

			base.AddToEntityMapping();
		}
	}
}

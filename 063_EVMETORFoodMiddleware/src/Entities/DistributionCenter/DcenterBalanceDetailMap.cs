/*
 * Maps DcenterBalanceDetail onto t_st_dc_balance_detail: one line of a distribution-center balance
 * sheet with its original, paid and deducted amounts and an optional voucher number.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
    public class DcenterBalanceDetailMap : EntityMappingConfiguration<DcenterBalanceDetail>
	{

		public DcenterBalanceDetailMap()
		{
            this.Table("t_st_dc_balance_detail");
			// BalanceNo, Id and DcNo each call HasPrimaryKey, so the key is the combination of
			// sheet number, line ID and distribution center.
			this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasPrimaryKey().HasMaxLength(12).AddToEntityMapping();
			this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.DcNo).HasColumnName("ch_dcno").HasPrimaryKey().HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			// The entity constructor sets SheetAmt, PayAmount and LessAmt to 0, so the two
			// required amount columns have a value on a new instance.
			this.Property(entity => entity.SheetAmt).HasColumnName("num_sheetamount").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.LessAmt).HasColumnName("num_lessamt").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasRequired(false).HasMaxLength(24).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();

			base.AddToEntityMapping();
		}
	}
}

/*
 * Maps ChainMaster onto table t_st_chain_master inside the Property region, then calls
 * AddToEntityMapping once. SheetNo and BranchNo both call HasPrimaryKey, so a header is identified
 * by sheet and store together. Target and Type are the only non-key columns marked required; every
 * other column passes HasRequired(false). Widths follow the column kind: 12 for sheet, voucher and
 * balance numbers, 6 for operator and auditor ids, 8 for dates, 60 for memos and 1 for most flags.
 */
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public class ChainMasterMap : EntityMappingConfiguration<ChainMaster>
    {
        public ChainMasterMap()
        {
            this.Table("t_st_chain_master");
            #region Property

            // Sheet number is 12 characters, the same width as ch_sheetno in ChainDetailMap and
            // MaterialPriceflowDetailMap.
            this.Property<ChainMaster>(entity => entity.SheetNo,
                                             "ch_sheetno",
                                             mapping =>
                                             {
                                                 mapping.HasMaxLength(12).HasPrimaryKey();
                                             });

            // Second key part, four characters, the same width as ch_branchno in ChainDetailMap.
            this.Property<ChainMaster>(entity => entity.BranchNo,
                                            "ch_branchno",
                                            mapping =>
                                            {
                                                mapping.HasMaxLength(4).HasPrimaryKey();
                                            });


            // Target is required and four characters, the same width as the store number column.
            this.Property<ChainMaster>(r => r.Target, "ch_target", mapping => { mapping.HasRequired().HasMaxLength(4); });
            // Type is required and two characters here, while ChainCollectMasterMap gives its
            // ch_type one character.
            this.Property<ChainMaster>(r => r.Type, "ch_type", mapping => { mapping.HasRequired().HasMaxLength(2); });
            // StockNo is stored in column ch_deptno, a name that does not follow the property
            // name.
            this.Property<ChainMaster>(r => r.StockNo, "ch_deptno", mapping => { mapping.HasRequired(false).HasMaxLength(2); });
            this.Property<ChainMaster>(r => r.ValidDate, "dt_valid", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Principal, "vch_principal", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            // The column name is written vch_operId with a capital I, unlike the lower-case names
            // around it.
            this.Property<ChainMaster>(r => r.OperId, "vch_operId", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.OperDate, "dt_operdate", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            // AuditorId is stored in vch_auditing; Auditing1 and Auditing2 below use the same
            // 6-character width.
            this.Property<ChainMaster>(r => r.AuditorId, "vch_auditing", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.AuditDate, "dt_audit", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            // Memo, Memo1 and Memo2 each allow 60 characters.
            this.Property<ChainMaster>(r => r.Memo, "vch_memo", mapping => { mapping.HasRequired(false).HasMaxLength(60); });
            this.Property<ChainMaster>(r => r.State, "ch_state", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            // VoucherNo and BalanceNo are 12 characters, the same width as the sheet number.
            this.Property<ChainMaster>(r => r.VoucherNo, "ch_voucherno", mapping => { mapping.HasRequired(false).HasMaxLength(12); });
            this.Property<ChainMaster>(r => r.BalanceNo, "ch_balanceno", mapping => { mapping.HasRequired(false).HasMaxLength(12); });
            this.Property<ChainMaster>(r => r.Send, "ch_send", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            // CostPlan uses length 9, like the decimal columns in ChainDetailMap.
            this.Property<ChainMaster>(r => r.CostPlan, "num_cost_plan", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainMaster>(r => r.Month, "dt_month", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Principal1, "vch_principal1", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.Principal2, "vch_principal2", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.Auditing1, "vch_auditing1", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.Auditing2, "vch_auditing2", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.Audit1, "dt_audit1", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Audit2, "dt_audit2", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Memo1, "vch_memo1", mapping => { mapping.HasRequired(false).HasMaxLength(60); });
            this.Property<ChainMaster>(r => r.Memo2, "vch_memo2", mapping => { mapping.HasRequired(false).HasMaxLength(60); });
            this.Property<ChainMaster>(r => r.Month1, "dt_month1", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Month2, "dt_month2", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Month3, "dt_month3", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            this.Property<ChainMaster>(r => r.Process, "ch_process", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            // PayFlag allows 10 characters, unlike the one-character flags around it.
            this.Property<ChainMaster>(r => r.PayFlag, "ch_payflag", mapping => { mapping.HasRequired(false).HasMaxLength(10); });
            // RetDeal is declared before Auditout and AuditoutDate, a different order from
            // ChainMaster. Each call names its property by lambda, so the calls pair with
            // properties by that lambda, not by position.
            this.Property<ChainMaster>(r => r.RetDeal, "ch_retdeal", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            this.Property<ChainMaster>(r => r.Auditout, "vch_auditout", mapping => { mapping.HasRequired(false).HasMaxLength(6); });
            this.Property<ChainMaster>(r => r.AuditoutDate, "dt_auditout", mapping => { mapping.HasRequired(false).HasMaxLength(8); });
            // The two nullable int columns set only HasRequired(false) and no length, the only
            // columns here without one.
            this.Property<ChainMaster>(r => r.PrintNum, "print_num", mapping => { mapping.HasRequired(false); });
            this.Property<ChainMaster>(r => r.PrintNum1, "print_num1", mapping => { mapping.HasRequired(false); });
            #endregion
            // Runs once, after the region; keep new Property calls inside the region above it.
            this.AddToEntityMapping();
        }
    }

}

/*
 * Binds the HqVoucherMaster entity to table t_hq_st_voucher_master. Each property gets one fluent
 * chain that sets its column name, key role, whether it is required and a maximum length, and the
 * constructor ends with a parameterless AddToEntityMapping call on the configuration itself. Rows
 * are identified by the pair Brno plus Voucherno, so one voucher number can recur under different
 * Brno values.
 */
using System;
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class HqVoucherMasterMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.HqVoucherMaster>
    {
        public HqVoucherMasterMap()
        {
            this.Table("t_hq_st_voucher_master");
            // Brno and Voucherno together form a composite key. The rows ("0001","V1") and
            // ("0002","V1") can coexist, but a second ("0001","V1") would collide. These two key
            // chains call no HasRequired.
            this.Property(entity => entity.Brno).HasColumnName("ch_brno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Voucherno).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Deptno, State and Type are required with HasRequired(), while every other non-key
            // column here passes false.
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired().HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Deptno2).HasColumnName("ch_deptno2").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Providerno).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Stockno and Balanceno use length 12, the same length as StockNo in StockDetailMap
            // and BalanceNo in ProviderBalanceMasterMap.
            this.Property(entity => entity.Stockno).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // The date and amount columns Audit, LessAmt, Operdate, Month and Sheetamt set no
            // maximum length.
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.LessAmt).HasColumnName("num_LessAmt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.Fetchflag).HasColumnName("ch_fetchflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Sheetamt).HasColumnName("num_sheetamt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stocker).HasColumnName("vch_stocker").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.IncomeStockType).HasColumnName("int_IncomeStockType").HasRequired().HasMaxLength(4).AddToEntityMapping();
            // Runs after every property chain above, so a property chain written below this call
            // would come after it.
            AddToEntityMapping();
        }
    }
}

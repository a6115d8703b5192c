using System;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;

 
///<表名>t_st_chain_master（退货调拨单主表）</表名>
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 退货调拨单主表
    /// </summary>
    public class ChainMasterMap : EntityMappingConfiguration<ChainMaster>
    { 
        /// <summary>
        /// 退货调拨单主表
        /// </summary>
        public ChainMasterMap()
        {
            // 退货调拨单主表 Mapping
            this.Table("t_st_chain_master");

            //单号
            this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).IsRequired().IsCsvData().HasPrimaryKey().AddToEntityMapping();
            //分店编号
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).IsRequired().IsCsvData().HasPrimaryKey().AddToEntityMapping();
            //目标仓库
            this.Property(entity => entity.Target).HasColumnName("ch_target").HasMaxLength(4).IsRequired().IsCsvData().AddToEntityMapping();
            //类型
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(2).IsRequired().IsCsvData().AddToEntityMapping();
            //部门代码
            this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).IsRequired().IsCsvData().AddToEntityMapping();
            //有效日期
            this.Property(entity => entity.ValidDate).HasColumnName("dt_valid").IsRequired().IsCsvData().AddToEntityMapping();
            //分店负责人
            this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //经办人
            this.Property(entity => entity.OperId).HasColumnName("vch_operId").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //经办日期
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").IsRequired().IsCsvData().AddToEntityMapping();
            //审核人
            this.Property(entity => entity.AuditorId).HasColumnName("vch_auditing").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //审核日期
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").IsCsvData().AddToEntityMapping();
            //备注 
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(400).IsRequired().IsCsvData().AddToEntityMapping();
            //状态
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).IsRequired().IsCsvData().AddToEntityMapping();
            //发货番号
            this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasMaxLength(12).IsRequired().IsCsvData().AddToEntityMapping();
            //收货单号
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).IsRequired().IsCsvData().AddToEntityMapping();
            //送药标志
            this.Property(entity => entity.Send).HasColumnName("ch_send").HasMaxLength(1).IsRequired().IsCsvData().AddToEntityMapping();
            //预计成本 
            this.Property(entity => entity.CostPlan).HasColumnName("num_cost_plan").IsCsvData().AddToEntityMapping();
            //月份
            this.Property(entity => entity.Month).HasColumnName("dt_month").IsCsvData().AddToEntityMapping();
            //分店负责人1
            this.Property(entity => entity.Principal1).HasColumnName("vch_principal1").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //分店负责人2
            this.Property(entity => entity.Principal2).HasColumnName("vch_principal2").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //审核人1
            this.Property(entity => entity.Auditing1).HasColumnName("vch_auditing1").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //审核人2
            this.Property(entity => entity.Auditing2).HasColumnName("vch_auditing2").HasMaxLength(6).IsRequired().IsCsvData().AddToEntityMapping();
            //审核日期1
            this.Property(entity => entity.Audit1).HasColumnName("dt_audit1").IsCsvData().AddToEntityMapping();
            //审核日期2 
            this.Property(entity => entity.Audit2).HasColumnName("dt_audit2").IsCsvData().AddToEntityMapping();
            //备注1 
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasMaxLength(60).IsRequired().IsCsvData().AddToEntityMapping();
            //备注2 
            this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasMaxLength(60).IsRequired().IsCsvData().AddToEntityMapping();
            //发货截至日期
            this.Property(entity => entity.Month1).HasColumnName("dt_month1").IsCsvData().AddToEntityMapping();
            //收货截至日期
            this.Property(entity => entity.Month2).HasColumnName("dt_month2").IsCsvData().AddToEntityMapping();
            //配送截至日期
            this.Property(entity => entity.Month3).HasColumnName("dt_month3").IsCsvData().AddToEntityMapping();
            //默认0未处理1处理中2处理完毕
            this.Property(entity => entity.Process).HasColumnName("ch_process").HasMaxLength(1).IsRequired().IsCsvData().AddToEntityMapping();
            //付款标志
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasMaxLength(1).IsRequired().IsCsvData().AddToEntityMapping();

            // Maps ChainMaster to t_st_chain_master with SheetNo and BranchNo as the composite
            // key, the same pair ChainDetail uses, so header and lines stay aligned per branch.
            // Every column here is marked required except the nullable date and cost properties
            // AuditDate, Month, Audit1, Audit2, Month1 to Month3 and CostPlan, so a record written
            // before audit or before the deadlines are known can leave them null. Person fields like
            // Principal, OperId, AuditorId and the numbered principals and auditors are limited to
            // six characters, and the codes State, Send, Process and Payflag to one. Memo allows
            // four hundred characters but Memo1 and Memo2 only sixty, so text moved between them
            // can exceed the shorter limit. The final AddToEntityMapping registers the table after
            // all property entries.
            this.AddToEntityMapping();
        }    
    }
}

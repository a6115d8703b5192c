/*
 * Maps StockMaster to the t_st_stock_master table. Most property names differ from their column
 * names, so the explicit column strings decide what is read and written. The constructor registers
 * the single key column first and then each later property, marking it required or optional and
 * giving it a length limit. PrintNum is the only property with no length limit, and DeptNo is the
 * only required column besides the key. Everything happens in the constructor, which ends with a
 * final AddToEntityMapping call after all properties.
 */
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// The key ch_stockno is 12 characters long. VoucherMasterMap gives VoucherMaster.StockNo the
    /// same column name and length, and ApplyNo here is also limited to 12.
    /// </summary>
    public class StockMasterMap : EntityMappingConfiguration<StockMaster>
    {
        /// <summary>
        /// DeptNo is limited to 2 characters, ProviderNo and BranchNo to 4, and OperId to 6.
        /// VoucherMasterMap uses the same limits for its ch_deptno, ch_providerno, ch_branchno and
        /// vch_operID columns. Memo allows 400 characters here, twice the 200 that VoucherMasterMap
        /// allows for vch_memo.
        /// </summary>
        public StockMasterMap()
        {
            //表名
            this.Table("t_st_stock_master");
            //主键
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            /// <summary>
            /// 部门编码
            /// </summary>		
            this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            /// <summary>
            /// 申请人
            /// </summary>		
            this.Property(entity => entity.Applicant).HasColumnName("vch_applicant").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            /// <summary>
            /// 需求日期
            /// </summary>		
            this.Property(entity => entity.Require).HasColumnName("dt_require").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 备注
            /// </summary>		
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(400).AddToEntityMapping();
            /// <summary>
            /// 操作人
            /// </summary>		
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 操作日期
            /// </summary>		
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 制单标志(4/保存收料，5/保存发料，6/保存退回，7/保存报关，8/保存调价)
            /// </summary>		
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 审核人
            /// </summary>		
            this.Property(entity => entity.Audit).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 审核日期
            /// </summary>		
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 交易方区分(0/供应商，1/部门，)
            /// </summary>		
            this.Property(entity => entity.Deal).HasColumnName("ch_deal").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 申请类别(1-2/日常、3/紧急，4-5/加盟店，,6-7/预约，8-9/开业，,A-B/储备库，C-D/食资公司，,E-F/公司)
            /// </summary>		
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 供业商
            /// </summary>		
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            /// <summary>
            /// 申请单号
            /// </summary>		
            this.Property(entity => entity.ApplyNo).HasColumnName("ch_applyno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            /// <summary>
            /// 申请店号
            /// </summary>		
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            /// <summary>
            /// sgyy
            /// </summary>		
            this.Property(entity => entity.sgyy).HasColumnName("sgyy").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 打印次数
            /// </summary>		
            this.Property(entity => entity.PrintNum).HasColumnName("print_num").HasRequired(false).AddToEntityMapping();

            // This runs once, after the key and the sixteen other property registrations.
            this.AddToEntityMapping();
        }
    }
}

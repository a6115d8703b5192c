/*
 * Maps VoucherMaster to t_st_voucher_master, with VoucherNo as the single key column. The
 * constructor registers the key first and then every other property in turn. Each gets an explicit
 * column string and a required or optional mark, and all but PrintNum get a length limit. Several
 * column strings differ from the property names: StorageNo and StorageNo2 go to ch_deptno and
 * ch_deptno2, Audit to vch_auditing, and Month to dt_month. Besides the key, StorageNo, State and
 * Type are the only required columns. A final AddToEntityMapping call follows all property
 * registrations.
 */
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// VoucherNo uses the same ch_voucherno name and 12-character limit as the first key column in
    /// VoucherDetailMap. StockNo uses the same ch_stockno name and 12-character limit as the key in
    /// StockMasterMap. A value that fits one of these columns therefore also fits the other.
    /// </summary>
    public class VoucherMasterMap : EntityMappingConfiguration<VoucherMaster>
    {
        /// <summary>
        /// State is marked required here and carries the Readonly attribute on VoucherMaster, so a
        /// change to State involves both declarations. AuditDate, OperDate and Month are nullable
        /// DateTime values with a length of 8. LessAmt and SheetAmt are nullable decimals with a
        /// length of 9, like the decimal columns in VoucherDetailMap.
        /// </summary>
        public VoucherMasterMap()
        {
            //表名
            this.Table("t_st_voucher_master");
            //主键
            this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            /// <summary>
            /// 入库部门
            /// </summary>		
            this.Property(entity => entity.StorageNo).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            /// <summary>
            /// 入库部门2
            /// </summary>		
            this.Property(entity => entity.StorageNo2).HasColumnName("ch_deptno2").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            /// <summary>
            /// 供应商
            /// </summary>		
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            /// <summary>
            /// 门店业务员
            /// </summary>		
            this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 申请单编号
            /// </summary>		
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            /// <summary>
            /// 制单标志
            /// </summary>		
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 对账标志
            /// </summary>		
            this.Property(entity => entity.Audit).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 对账日期
            /// </summary>		
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 单据类别
            /// </summary>		
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 付款单号
            /// </summary>		
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            /// <summary>
            /// LessAmt
            /// </summary>		
            this.Property(entity => entity.LessAmt).HasColumnName("num_LessAmt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            /// <summary>
            /// 操作人编码
            /// </summary>		
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            /// <summary>
            /// 操作时间
            /// </summary>		
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 备注
            /// </summary>		
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            /// <summary>
            /// 拣货标志
            /// </summary>		
            this.Property(entity => entity.FetchFlag).HasColumnName("ch_fetchflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 上报标志
            /// </summary>		
            this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 付款标志
            /// </summary>		
            this.Property(entity => entity.PayFlag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            /// <summary>
            /// 会计月份
            /// </summary>		
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            /// <summary>
            /// 外送店号
            /// </summary>		
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            /// <summary>
            /// 外送单号
            /// </summary>		
            this.Property(entity => entity.SheetAmt).HasColumnName("num_sheetamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            /// <summary>
            /// 入库员
            /// </summary>		
            this.Property(entity => entity.Stocker).HasColumnName("vch_stocker").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            /// <summary>
            /// 打印次数
            /// </summary>		
            this.Property(entity => entity.PrintNum).HasColumnName("print_num").HasRequired(false).AddToEntityMapping();

            // This runs once, after the key and the 22 other property registrations, which
            // together cover every VoucherMaster property.
            this.AddToEntityMapping();
        }
    }
}

/*
 * Maps VoucherMasterPro onto t_st_voucher_master, the header of a stock in or out document keyed
 * by its 12-character voucher number. Besides the key, three columns are required: the warehouse
 * number, State and Type; the rest are optional. Property names differ from column names in
 * places, so StorageNo and StorageNo2 are stored in ch_deptno and ch_deptno2, and Audit is stored
 * in vch_auditing.
 */
namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 出入库单据主表
    /// </summary>  
    public class VoucherMasterProMap : EntityMappingConfiguration<VoucherMasterPro>
    {
        public VoucherMasterProMap()
        {
            this
                .Table("t_st_voucher_master");

            // The entity's comment gives CH110905001 as a sample number; its 11 characters fit
            // within the 12 allowed.
            this.Property(entity => entity.VoucherNo)
                .HasColumnName("ch_voucherno")
                .HasMaxLength(12)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // StorageNo must be set and holds 2 characters; StorageNo2 has the same length but may
            // be empty.
            this.Property(entity => entity.StorageNo)
                .HasColumnName("ch_deptno")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            this.Property(entity => entity.StorageNo2)
                .HasColumnName("ch_deptno2")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            this.Property(entity => entity.ProviderNo)
                .HasColumnName("ch_providerno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // Principal allows 6 characters, while Stocker, described in the entity as the same
            // role, allows 16.
            this.Property(entity => entity.Principal)
                .HasColumnName("vch_principal")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.StockNo)
                .HasColumnName("ch_stockno")
                .HasRequired(false)
                .HasMaxLength(12)
                .AddToEntityMapping();

            // State is required here, and the entity property also carries the Readonly attribute.
            // Its one character holds codes such as 1, 2 or 3 listed in the entity comment.
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Audit)
                .HasColumnName("vch_auditing")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.AuditDate)
                .HasColumnName("dt_audit")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // Type is a required single character, enough for the codes 1 to 5 listed in the
            // entity comment.
            this.Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.BalanceNo)
                .HasColumnName("ch_balanceno")
                .HasRequired(false)
                .HasMaxLength(12)
                .AddToEntityMapping();

            // LessAmt and SheetAmt are nullable decimals given length 9 and may be left empty.
            this.Property(entity => entity.LessAmt)
                .HasColumnName("num_LessAmt")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.OperId)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(200)
                .AddToEntityMapping();

            this.Property(entity => entity.FetchFlag)
                .HasColumnName("ch_fetchflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.PayFlag)
                .HasColumnName("ch_payflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Month is a nullable DateTime and is stored in dt_month as an optional column.
            this.Property(entity => entity.Month)
                .HasColumnName("dt_month")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            this.Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            this.Property(entity => entity.SheetAmt)
                .HasColumnName("num_sheetamt")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.Stocker)
                .HasColumnName("vch_stocker")
                .HasRequired(false)
                .HasMaxLength(16)
                .AddToEntityMapping();

            // reason allows 10 characters, so the two-digit codes 01 to 20 in the entity comment
            // fit.
            this.Property(entity => entity.reason)
                .HasColumnName("reason")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            // PrintNum, a nullable int, is the only column in this mapping without a maximum
            // length; a null count leaves print_num empty.
            this.Property(entity => entity.PrintNum)
                .HasColumnName("print_num")
                .HasRequired(false)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }


}

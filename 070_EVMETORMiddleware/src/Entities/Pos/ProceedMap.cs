/*
 * Maps the Proceed entity onto the cyhq_proceed table. The constructor names the table, then binds
 * each configured property to its column with a length and a required flag, and finally registers
 * the configuration through AddToEntityMapping. A row is identified by three key columns together.
 * The seven PayModeName, PayModeType, ReceivedFlag and DataType properties, in both their plain
 * and TakeDish forms, get no column here.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 记录押金用的schema
    /// </summary>
    public  class ProceedMap: EntityMappingConfiguration<Proceed>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProceedMap()
        {
             Table("cyhq_proceed");
             // Branch number, bill number and UUID are all marked as primary key, so a row is
             // identified only by the three together. Two rows may share a branch and bill number
             // if their UUIDs differ.
             this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey();
             this.Property(entity => entity.Proceedno).HasColumnName("ch_proceedno").HasMaxLength(15).HasPrimaryKey();
             // Length 16 matches the sixteen bytes of a Guid.
             this.Property(entity => entity.Uuid).HasColumnName("UUID").HasPrimaryKey().HasMaxLength(16);
             // The getting and returning branch codes are the only non-key columns set as
             // required; every other column accepts null.
             this.Property(entity => entity.BranchNoGet).HasColumnName("ch_branchno_get").HasRequired().HasMaxLength(4);
             // Every date column is optional, matching its nullable DateTime property.
             this.Property(entity => entity.DateGet).HasColumnName("dt_date_get").HasRequired(false).HasMaxLength(8);
             this.Property(entity => entity.BranchNoWorking).HasColumnName("ch_branchno_working").HasRequired().HasMaxLength(4);
             // All six money columns from here on are optional, matching their nullable decimal
             // properties.
             this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).HasMaxLength(9);
             this.Property(entity => entity.Discount).HasColumnName("num_discount").HasRequired(false).HasMaxLength(9);
             this.Property(entity => entity.Present).HasColumnName("num_present").HasRequired(false).HasMaxLength(9);
             this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired(false).HasMaxLength(9);
             this.Property(entity => entity.Blotout).HasColumnName("num_blotout").HasRequired(false).HasMaxLength(9);
             this.Property(entity => entity.CustNo).HasColumnName("vch_custno").HasRequired(false).HasMaxLength(20);
             this.Property(entity => entity.CustName).HasColumnName("vch_custname").HasRequired(false).HasMaxLength(20);
             this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60);
             this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20);
             this.Property(entity => entity.OrderAmt).HasColumnName("num_order").HasRequired(false).HasMaxLength(9);
             // Operator, working-person and cancelling-person ids share the same six-character
             // limit.
             this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6);
             this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
             this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15);
             this.Property(entity => entity.Status).HasColumnName("ch_status").HasRequired(false).HasMaxLength(1);
             this.Property(entity => entity.Memo).HasColumnName("memo").HasRequired(false).HasMaxLength(200);
             this.Property(entity => entity.DateRealyGet).HasColumnName("dt_date_realyget").HasRequired(false).HasMaxLength(8);
             this.Property(entity => entity.DateWorking).HasColumnName("dt_date_working").HasRequired(false).HasMaxLength(8);
             this.Property(entity => entity.WorkingId).HasColumnName("vch_workingID").HasRequired(false).HasMaxLength(6);
             this.Property(entity => entity.DateCancel).HasColumnName("dt_date_cancel").HasRequired(false).HasMaxLength(8);
             this.Property(entity => entity.CancelId).HasColumnName("vch_cancelID").HasRequired(false).HasMaxLength(6);
             // Both payment mode numbers are limited to two characters; the TakeDish variant is
             // stored in its own vch_ column beside the plain ch_ one.
             this.Property(entity => entity.PaymodeNo).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2);
             this.Property(entity => entity.PaymodeNo_TakeDish).HasColumnName("vch_paymodeno_takedish").HasRequired(false).HasMaxLength(2);
             this.Property(entity => entity.PaymodeMemo).HasColumnName("vch_paymodememo").HasRequired(false).HasMaxLength(60);
             // The property name differs from the column, so values are read from and written to
             // wx_sub_openid.
             this.Property(entity => entity.EVMETOR_wx_sub_openid).HasColumnName("wx_sub_openid").HasRequired(false).HasMaxLength(100);
             // Registration runs after the table and every column have been configured.
             AddToEntityMapping();
        }
    }
}

/*
 * Maps the Proceed entity onto the cyhq_proceed table. The constructor names the table, then binds
 * each property to a column with a length limit and, for non-key columns, a required flag. The row
 * key is composite: branch number, proceed number and UUID together. Each property chain ends with
 * its own AddToEntityMapping call, and the configuration-level AddToEntityMapping comes only after
 * every property has been declared.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    public class ProceedMap : EntityMappingConfiguration<Proceed>
    {
        /// <summary>
        /// All configuration runs inside the constructor, so creating an instance performs the
        /// whole mapping.
        /// </summary>
        public ProceedMap()
        {
            // The table name is a literal, so a renamed database table needs this string changed
            // to match.
            this.Table("cyhq_proceed");

            // HasPrimaryKey appears on three properties, which makes the key composite. For
            // example, two rows with the same Branchno and Proceedno but different Uuid values
            // count as distinct. These key chains set no HasRequired flag, unlike every other
            // chain below.
            this.Property(entity => entity.Branchno)
                .HasColumnName("ch_branchno")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();
            this.Property(entity => entity.Proceedno)
                .HasColumnName("ch_proceedno")
                .HasMaxLength(15)
                .HasPrimaryKey()
                .AddToEntityMapping();
            this.Property(entity => entity.Uuid)
                .HasColumnName("UUID")
                .HasMaxLength(16)
                .HasPrimaryKey()
                .AddToEntityMapping();
            // Only BranchNoGet and BranchNoWorking pass HasRequired(true). Every other non-key
            // property passes false, so these two are the only non-key columns flagged as
            // mandatory.
            this.Property(entity => entity.BranchNoGet)
                .HasColumnName("ch_branchno_get")
                .HasRequired(true)
                .HasMaxLength(4)
                .AddToEntityMapping();
            // The dt_ columns are all given a max length of 8, while text columns get their own
            // character widths. A change to a column's size in the table should be mirrored in its
            // limit here.
            this.Property(entity => entity.DateGet)
                .HasColumnName("dt_date_get")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();
            this.Property(entity => entity.BranchNoWorking)
                .HasColumnName("ch_branchno_working")
                .HasRequired(true)
                .HasMaxLength(4)
                .AddToEntityMapping();
            // The num_ columns (num_cost, num_discount, num_present, num_allowance, num_blotout
            // and num_order) all share a max length of 9.
            this.Property(entity => entity.Cost)
                .HasColumnName("num_cost")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Discount)
                .HasColumnName("num_discount")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Present)
                .HasColumnName("num_present")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Allowance)
                .HasColumnName("num_allowance")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Blotout)
                .HasColumnName("num_blotout")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            // Customer number, name and telephone are each capped at 20 characters, and
            // vch_address at 60, so a longer value exceeds the declared limit.
            this.Property(entity => entity.CustNo)
                .HasColumnName("vch_custno")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();
            this.Property(entity => entity.CustName)
                .HasColumnName("vch_custname")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();
            this.Property(entity => entity.Address)
                .HasColumnName("vch_address")
                .HasRequired(false)
                .HasMaxLength(60)
                .AddToEntityMapping();
            this.Property(entity => entity.Tel)
                .HasColumnName("vch_tel")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();
            this.Property(entity => entity.OrderAmt)
                .HasColumnName("num_order")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            // The ID columns vch_operID, vch_workingID and vch_cancelID share a length of 6.
            this.Property(entity => entity.OperId)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();
            this.Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();
            this.Property(entity => entity.PayNo)
                .HasColumnName("ch_payno")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();
            // ch_status has a length of 1, so any status code stored in it must fit in a single
            // character.
            this.Property(entity => entity.Status)
                .HasColumnName("ch_status")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Memo)
                .HasColumnName("memo")
                .HasRequired(false)
                .HasMaxLength(200)
                .AddToEntityMapping();
            this.Property(entity => entity.DateRealyGet)
                .HasColumnName("dt_date_realyget")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();
            this.Property(entity => entity.DateWorking)
                .HasColumnName("dt_date_working")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();
            this.Property(entity => entity.WorkingId)
                .HasColumnName("vch_workingID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();
            this.Property(entity => entity.DateCancel)
                .HasColumnName("dt_date_cancel")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();
            this.Property(entity => entity.CancelId)
                .HasColumnName("vch_cancelID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();
            // ch_paymodeno and vch_paymodeno_takedish both allow 2 characters, while
            // vch_paymodememo allows 60.
            this.Property(entity => entity.PaymodeNo)
                .HasColumnName("ch_paymodeno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();
            this.Property(entity => entity.PaymodeNo_TakeDish)
                .HasColumnName("vch_paymodeno_takedish")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();
            this.Property(entity => entity.PaymodeMemo)
                .HasColumnName("vch_paymodememo")
                .HasRequired(false)
                .HasMaxLength(60)
                .AddToEntityMapping();
            // The property EVMETOR_wx_sub_openid binds to the column wx_sub_openid. The lambda
            // selects the property, so renaming the property means updating this expression, while
            // the column string stays as it is.
            this.Property(entity => entity.EVMETOR_wx_sub_openid)
                .HasColumnName("wx_sub_openid")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();
            this.Property(entity => entity.PayShopid)
                .HasColumnName("vch_payshopid")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            // This configuration-level call comes after all property chains, so it runs once the
            // table name, keys and every column binding have been declared.
            this.AddToEntityMapping();
        }
    }
}

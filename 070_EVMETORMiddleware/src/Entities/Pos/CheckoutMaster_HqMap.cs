/*
 * Maps the entity CheckoutMaster_Hq onto the table cyhq_u_checkout_master, tying each property to
 * a column and marking it as key, required or optional, with a length cap on the text columns. The
 * constructor configures every property through the same fluent chain of column name, then flags,
 * then AddToEntityMapping. After all property chains, it calls the base AddToEntityMapping once.
 * BranchNo and Payno together form a two-column key, so a row is found by the pair, not by either
 * value alone.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 结账表映射
    /// </summary>
    public class CheckoutMaster_HqMap : EntityMappingConfiguration<CheckoutMaster_Hq>
    {
        /// <summary>
        /// All mapping work happens in this constructor, so the configuration is complete as soon
        /// as an instance exists. A column name changed here must match the database table, because
        /// nothing else in this class translates names.
        /// </summary>
        public CheckoutMaster_HqMap()
        {
            // The table name is the only place this entity is tied to a table. The other maps in
            // this namespace use a different prefix, so keep the exact string.
            this.Table("cyhq_u_checkout_master");

            // BranchNo is the first half of the composite key. No length or required flag is set
            // here, only the key marker.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();

            // Payno is the second key column. Together with BranchNo it must be unique per row, so
            // two checkouts with the same pay number are allowed only in different branches.
            Property(entity => entity.Payno).HasColumnName("ch_payno").HasPrimaryKey().AddToEntityMapping();

            // Billno is required and capped at 15 characters, the same cap CollectTicketMap uses
            // for its bill number column.
            Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();

            Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

            Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Discount).HasColumnName("num_discount").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Present).HasColumnName("num_present").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.PayDiscount).HasColumnName("num_pay_discount").HasRequired(false).AddToEntityMapping();

            // Allowance is the only numeric column in this map marked required. The other num_
            // amounts next to it are optional.
            Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired(true).AddToEntityMapping();

            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired(false).HasMaxLength(40).AddToEntityMapping();

            Property(entity => entity.Gift).HasColumnName("num_gift").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Invoice).HasColumnName("num_invoice").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasRequired(false).HasMaxLength(2).AddToEntityMapping();

            Property(entity => entity.Giftflag).HasColumnName("ch_giftflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.DtDate).HasColumnName("dt_date").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.Hq).HasColumnName("ch_hq").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.Unpayno).HasColumnName("ch_unpayno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();

            // UUID is required, capped at 40 characters, and its column name is kept in upper case
            // exactly as written.
            Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();

            Property(entity => entity.PosNo).HasColumnName("vch_posno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired(false).AddToEntityMapping();

            Property(entity => entity.SxId).HasColumnName("sx_id").HasRequired(false).HasMaxLength(100).AddToEntityMapping();

            // This base call comes only after every Property chain. Properties added below it
            // would follow it rather than precede it.
            base.AddToEntityMapping();
        }
    }
}

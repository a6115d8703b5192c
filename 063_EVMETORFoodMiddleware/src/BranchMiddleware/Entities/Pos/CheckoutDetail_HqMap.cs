/*
 * Lays out how a headquarters copy of a checkout payment-detail row is stored in the table
 * cyhq_u_checkout_detail. The constructor does all the work: it sets the table name, then makes
 * one chained call per CheckoutDetail_Hq property that names its column and marks it as key or
 * required. Each chain also caps string lengths and registers the property with
 * AddToEntityMapping. The closing base.AddToEntityMapping() call runs once, after every property
 * has been registered.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    public class CheckoutDetail_HqMap : EntityMappingConfiguration<CheckoutDetail_Hq>
    {
        public CheckoutDetail_HqMap()
        {
            this.Table("cyhq_u_checkout_detail");
            // BranchNo and FlowID are both flagged as primary key, so a row is identified by the
            // pair: branch "A" with flow 7 and branch "B" with flow 7 are two distinct rows.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            
            // Payno uses the column name ch_payno, the same name CheckoutMasterMap marks as its
            // key, and is capped here at 15 characters; string properties carry HasMaxLength while
            // the decimal and date columns carry none.
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired().HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasRequired().HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Rate).HasColumnName("num_rate").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Payamount).HasColumnName("num_payamount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Change).HasColumnName("num_change").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.ChangeRmb).HasColumnName("num_change_rmb").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.AmountDiff).HasColumnName("num_amount_diff").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.RealAmount).HasColumnName("num_realamount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Face).HasColumnName("num_face").HasRequired().AddToEntityMapping();
            // The property MemberNo is stored in the column vch_voucherno rather than a
            // member-named column, so any query written against column names must use
            // vch_voucherno.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_voucherno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.CardRemain).HasColumnName("num_card_remain").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CardPoint).HasColumnName("num_card_point").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PayRealAmount).HasColumnName("num_payrealamount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired().HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Errordeal).HasColumnName("ch_errordeal").HasRequired().HasMaxLength(1).AddToEntityMapping();
            // TicketNo likewise maps to a column whose name differs from the property, the short
            // vch_no, capped at 20 characters.
            this.Property(entity => entity.TicketNo).HasColumnName("vch_no").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.VoucherName).HasColumnName("vch_vouchername").HasRequired().HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired().HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Alitoken).HasColumnName("vch_alitoken").HasRequired().HasMaxLength(255).AddToEntityMapping();
            this.Property(entity => entity.OfflineWxpayflag).HasColumnName("ch_offline_wxpayflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasColumnName("vch_posno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.WX_sub_openid).HasColumnName("wx_sub_openid").HasRequired().HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.KzTradeNo).HasColumnName("kzTradeNo").HasRequired().HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PayShopid).HasColumnName("vch_payshopid").HasRequired().HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.grant_operid).HasColumnName("grant_operid").HasRequired().HasMaxLength(20).AddToEntityMapping();
           
            // Kept as the last statement so it runs only after the table name and every column
            // above have been set.
            base.AddToEntityMapping();
        }
    }
}

/*
 * Defines one payment line of a branch checkout, the mapping of that line onto the
 * selrofen_u_checkout_detail table, and a second class that holds the same payment fields plus a
 * branch number and a trade number. The map links each CheckoutDetail property to a column through
 * one fluent chain that names the column, sets the maximum length and whether the column is
 * required, and then registers the property. A parameterless registration call comes after the
 * last chain. Both classes derive from BaseEntity, which supplies the UUID that the map also
 * registers.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Holds one payment line: the payment mode, the amounts paid, the change given, the real
    /// amount, and card or member details. All properties are public virtual auto-properties with
    /// no logic of their own.
    /// </summary>
    [Serializable]
    public class CheckoutDetail : EVMETOR.Food.Branch.Core.Data.BaseEntity
    {
        /// <summary>
        /// Filled by the database identity column, so a newly built instance holds the default 0.
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// The map makes this required and limits it to 15 characters.
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// Required and limited to 2 characters, which is the shortest required column in the map.
        /// </summary>
        public virtual string PayModeNo { get; set; }
        public virtual decimal Rate { get; set; }
        public virtual decimal Payamount { get; set; }
        public virtual decimal Change { get; set; }
        public virtual decimal ChangeRmb { get; set; }
        public virtual decimal AmountDiff { get; set; }
        public virtual decimal RealAmount { get; set; }
        public virtual decimal Face { get; set; }
        public virtual string MemberNo { get; set; }
        public virtual decimal CardRemain { get; set; }
        public virtual decimal CardPoint { get; set; }
        public virtual decimal Point { get; set; }
        public virtual string Hqflag { get; set; }
        public virtual string OperID { get; set; }
        public virtual System.DateTime DtOperdate { get; set; }
        public virtual string Computer { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Errordeal { get; set; }
        public virtual string TicketNo { get; set; }
        public virtual string VoucherName { get; set; }
        /// <summary>
        /// Only this amount is nullable, so it can be null where every other decimal property
        /// defaults to 0.
        /// </summary>
        public virtual Nullable<decimal> BusAmt { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Kind { get; set; }
        public virtual string Alitoken { get; set; }
        public virtual string OfflineWxpayflag { get; set; }
        public virtual decimal PayRealAmount { get; set; }
        public virtual string PosNo { get; set; }
        public virtual string WX_sub_openid { get; set; }
        public virtual decimal NumReceived { get; set; }
        public virtual string PayShopid { get; set; }
        /// <summary>
        /// The property keeps the column's own name. It allows 20 characters, while OperID allows
        /// only 6.
        /// </summary>
        public virtual string grant_operid { get; set; }
    }
}

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps checkout payment lines to selrofen_u_checkout_detail, where one payment number can have
    /// several lines, each with its own flow ID.
    /// </summary>
    public class CheckoutDetailMap : EntityMappingConfiguration<CheckoutDetail>
    {
        public CheckoutDetailMap()
        {
            // Every chain below targets this table.
            Table("selrofen_u_checkout_detail");
            // FlowID is both the primary key and an identity column, so inserts leave its value to
            // the database.
            Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired().AddToEntityMapping();
            Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasMaxLength(2).HasRequired().AddToEntityMapping();
            Property(entity => entity.Rate).HasColumnName("num_rate").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Payamount).HasColumnName("num_payamount").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Change).HasColumnName("num_change").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.ChangeRmb).HasColumnName("num_change_rmb").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.AmountDiff).HasColumnName("num_amount_diff").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.RealAmount).HasColumnName("num_realamount").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Face).HasColumnName("num_face").HasRequired(false).AddToEntityMapping();
            // MemberNo is stored in the vch_voucherno column, so raw SQL against this table must
            // use that column name.
            Property(entity => entity.MemberNo).HasColumnName("vch_voucherno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.CardRemain).HasColumnName("num_card_remain").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.CardPoint).HasColumnName("num_card_point").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.PayRealAmount).HasColumnName("num_payrealamount").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Computer).HasColumnName("vch_computer").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Errordeal).HasColumnName("ch_errordeal").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // TicketNo is stored in the column vch_no, up to 20 characters.
            Property(entity => entity.TicketNo).HasColumnName("vch_no").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.VoucherName).HasColumnName("vch_vouchername").HasMaxLength(500).HasRequired(false).AddToEntityMapping();
            // BusAmt is stored in num_buyamt, which is spelled differently from the property name.
            Property(entity => entity.BusAmt).HasColumnName("num_buyamt").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(60).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Kind).HasColumnName("ch_kind").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Alitoken).HasColumnName("vch_alitoken").HasMaxLength(255).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.OfflineWxpayflag).HasColumnName("ch_offline_wxpayflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // UUID is not declared on CheckoutDetail and comes from BaseEntity. Besides Payno and
            // PayModeNo, it is the only column marked required. It is limited to 40 characters.
            Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true).AddToEntityMapping();
            Property(entity => entity.PosNo).HasColumnName("vch_posno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.WX_sub_openid).HasColumnName("wx_sub_openid").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.PayShopid).HasColumnName("vch_payshopid").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.grant_operid).HasColumnName("grant_operid").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // This call follows every property chain, in the same way as in VoucherPurMasterMap.
            AddToEntityMapping();
        }
    }
}

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Carries the CheckoutDetail payment fields but has no BusAmt. It adds BranchNo and KzTradeNo.
    /// </summary>
    [Serializable]
    public class CheckoutDetail_Hq : EVMETOR.Food.Branch.Core.Data.BaseEntity
    {
        /// <summary>
        /// CheckoutDetail has no matching field, so code that copies a CheckoutDetail into this
        /// class must set it on its own.
        /// </summary>
        public virtual string BranchNo { get; set; }
        public virtual long FlowID { get; set; }
        public virtual string Payno { get; set; }
        public virtual string PayModeNo { get; set; }
        public virtual decimal Rate { get; set; }
        public virtual decimal Payamount { get; set; }
        public virtual decimal Change { get; set; }
        public virtual decimal ChangeRmb { get; set; }
        public virtual decimal AmountDiff { get; set; }
        public virtual decimal RealAmount { get; set; }
        public virtual decimal Face { get; set; }
        public virtual string MemberNo { get; set; }
        public virtual decimal CardRemain { get; set; }
        public virtual decimal CardPoint { get; set; }
        public virtual decimal Point { get; set; }
        public virtual string Hqflag { get; set; }
        public virtual string OperID { get; set; }
        public virtual System.DateTime DtOperdate { get; set; }
        public virtual string Computer { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Errordeal { get; set; }
        public virtual string TicketNo { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Kind { get; set; }
        public virtual string Alitoken { get; set; }
        public virtual string OfflineWxpayflag { get; set; }
        public virtual decimal PayRealAmount { get; set; }
        public virtual string PosNo { get; set; }
        public virtual string WX_sub_openid { get; set; }
        /// <summary>
        /// CheckoutDetail has no counterpart for this field, so a copy taken from a CheckoutDetail
        /// leaves it null.
        /// </summary>
        public virtual string KzTradeNo { get; set; }
        public virtual string VoucherName { get; set; }
        public virtual decimal NumReceived { get; set; }
        public virtual string PayShopid { get; set; }
        public virtual string grant_operid { get; set; }
    }
}

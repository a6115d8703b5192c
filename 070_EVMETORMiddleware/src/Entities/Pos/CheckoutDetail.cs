/*
 * Defines one payment line of a POS checkout and binds it to the table selrofen_u_checkout_detail.
 * CheckoutDetail is a serializable set of virtual properties derived from BaseEntity.
 * CheckoutDetailMap does all its work in its constructor. The constructor pairs each property with
 * a column name, a length limit and a required flag, and it also maps the UUID property that the
 * entity inherits from BaseEntity. Several property names differ from their column names, for
 * example MemberNo, TicketNo and BusAmt. Raw SQL against this table must therefore use the column
 * names listed in the map.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 收银分账记录表
    /// </summary>
    [Serializable]
    public class CheckoutDetail : BaseEntity
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 小票号
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        /// 付款代号
        /// </summary>
        public virtual string PayModeNo { get; set; }

        /// <summary>
        /// 付款汇率
        /// </summary>
        public virtual decimal Rate { get; set; }

        /// <summary>
        /// 支付金额(本币)
        /// </summary>
        public virtual decimal Payamount { get; set; }

        /// <summary>
        /// 找零
        /// </summary>
        public virtual decimal Change { get; set; }

        /// <summary>
        /// 找零人民币
        /// </summary>
        public virtual decimal ChangeRmb { get; set; }

        /// <summary>
        /// 找零差额
        /// </summary>
        public virtual decimal AmountDiff { get; set; }

        /// <summary>
        /// 支付金额(外币)
        /// </summary>
        public virtual decimal RealAmount { get; set; }

        /// <summary>
        /// 币值
        /// </summary>
        public virtual decimal Face { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }

        /// <summary>
        /// 支付卡余额
        /// </summary>
        public virtual decimal CardRemain { get; set; }

        /// <summary>
        /// 支付所得会员卡积分
        /// </summary>
        public virtual decimal CardPoint { get; set; }

        /// <summary>
        /// 支付所得现金积分
        /// </summary>
        public virtual decimal Point { get; set; }

        /// <summary>
        /// 总公司标志
        /// </summary>
        public virtual string Hqflag { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        /// <summary>
        /// 计算机名
        /// </summary>
        public virtual string Computer { get; set; }

        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 未处理标志
        /// </summary>
        public virtual string Errordeal { get; set; }
        /// <summary>
        /// TicketNo is kept in column vch_no, not in a column named after the property; the map
        /// allows at most 20 characters and leaves it optional.
        /// </summary>
        public virtual string TicketNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VoucherName { get; set; }

        /// <summary>
        /// BusAmt is the only nullable decimal on this entity, so it can carry no value at all,
        /// where every other amount here defaults to 0.
        /// </summary>
        public virtual Nullable<decimal> BusAmt { get; set; }

        /// <summary>
        /// 银行卡号
        /// </summary>
        public virtual string Cardno { get; set; }

        /// <summary>
        /// 终端流水
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 0销售 1退货
        /// </summary>
        public virtual string Kind { get; set; }

        /// <summary>
        /// 支付宝返回
        /// </summary>
        public virtual string Alitoken { get; set; }

        /// <summary>
        /// 收银开始 1支付宝线下支付 2微信线下支付
        /// </summary>
        public virtual string OfflineWxpayflag { get; set; }

        /// <summary>
        /// 真实结算金额(rmb)
        /// </summary>
        public virtual decimal PayRealAmount { get; set; }

        /// <summary>
        /// 款台机器号
        /// </summary>
        public virtual string PosNo { get; set; }

        /// <summary>
        /// 支付操作员身份唯一标守
        /// </summary>
        public virtual string WX_sub_openid { get; set; }

        /// <summary>
        /// KzTradeNo is stored in column kztradeno, allows up to 100 characters and may be left
        /// unset.
        /// </summary>
        public virtual string KzTradeNo { get; set; }

        /// <summary>
        /// 汇兑找回金额(外币)
        /// </summary>
        public virtual decimal NumReceived { get; set; }
    }

    /// <summary>
    /// Column mapping for CheckoutDetail; all configuration happens in the constructor, so creating
    /// an instance is what builds the mapping.
    /// </summary>
    public class CheckoutDetailMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<CheckoutDetail>
    {
        /// <summary>
        /// Sets the table first, then configures one property per statement, and ends with the base
        /// call. FlowID is the key, while Payno, PayModeNo and UUID are the only columns marked
        /// required; every other column uses HasRequired(false).
        /// </summary>
        public CheckoutDetailMap()
        {
            // Every property mapped below lands in this one table, so changing the name here moves
            // all of them together.
            this.Table("selrofen_u_checkout_detail");
            // FlowID is the single primary key and an identity column, so its value is generated
            // by the database on insert rather than set by the caller.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // Payno is required and limited to 15 characters.
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired().AddToEntityMapping();
            // The payment-mode code is limited to two characters: a code like "01" fits, but "001"
            // does not.
            this.Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasMaxLength(2).HasRequired().AddToEntityMapping();
            // The decimal columns from here on set no length; because the properties are
            // non-nullable, an amount never assigned holds 0 on the entity.
            this.Property(entity => entity.Rate).HasColumnName("num_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Payamount).HasColumnName("num_payamount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Change).HasColumnName("num_change").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChangeRmb).HasColumnName("num_change_rmb").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.AmountDiff).HasColumnName("num_amount_diff").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.RealAmount).HasColumnName("num_realamount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Face).HasColumnName("num_face").HasRequired(false).AddToEntityMapping();
            // MemberNo is stored in column vch_voucherno, so matching raw rows to entities must
            // use that column; up to 30 characters.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_voucherno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CardRemain).HasColumnName("num_card_remain").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CardPoint).HasColumnName("num_card_point").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            // Hqflag, Upflag, Errordeal, Kind and OfflineWxpayflag are all one character wide, so
            // each holds a single code such as "0" or "1".
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            // DtOperdate is a non-nullable DateTime, so while unassigned it holds
            // DateTime.MinValue on the entity even though the column is optional.
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Errordeal).HasColumnName("ch_errordeal").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TicketNo).HasColumnName("vch_no").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // VoucherName and Memo both allow 500 characters, the widest text columns in this
            // table.
            this.Property(entity => entity.VoucherName).HasColumnName("vch_vouchername").HasMaxLength(500).HasRequired(false).AddToEntityMapping();
            // BusAmt is written to column num_buyamt.
            this.Property(entity => entity.BusAmt).HasColumnName("num_buyamt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(500).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Alitoken).HasColumnName("vch_alitoken").HasMaxLength(255).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OfflineWxpayflag).HasColumnName("ch_offline_wxpayflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // CheckoutDetail declares no UUID, so this maps the property inherited from
            // BaseEntity; it is required here and allows up to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasColumnName("vch_posno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayRealAmount).HasColumnName("num_payrealamount").HasRequired(false).AddToEntityMapping();
            // WX_sub_openid is optional and allows up to 100 characters.
            this.Property(entity => entity.WX_sub_openid).HasColumnName("wx_sub_openid").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.KzTradeNo).HasColumnName("kztradeno").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired(false).AddToEntityMapping();
            // Placed after all property statements; a new column mapping belongs above this call
            // so it is configured before the base step runs.
            base.AddToEntityMapping();
        }
    }
}

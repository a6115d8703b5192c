/*
 * Declares checkout records for persistence: a payment-line entity and a bill-header entity, each
 * bound to a relational table by a fluent mapping class, plus a header variant that adds a branch
 * code. Each mapping constructor names its table, then takes the properties in turn, giving each a
 * column name, a primary-key or required flag and, for strings, a maximum length, and ends each
 * chain with AddToEntityMapping. After all property chains, the constructor calls
 * AddToEntityMapping once more on the configuration itself. The column strings decide what reaches
 * the database, so changing one means the table must have a column of that exact name.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Pos
{
    #region HQ结账单明细

    /// <summary>
    /// One payment line of a checkout. BranchNo and FlowID together form the key, so Payno is not
    /// unique here: several rows may carry the same Payno, each with its own PayModeNo and amounts.
    /// All money fields are non-nullable decimals, so an object never assigned an amount holds 0
    /// rather than null.
    /// </summary>
    [Serializable]
    public class CheckoutDetail_Hq : BaseEntity
    {
        /// <summary>
        /// 门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 结账单号
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 结算方式代码
        /// </summary>
        public virtual string PayModeNo { get; set; }
        /// <summary>
        /// 汇率
        /// </summary>
        public virtual decimal Rate { get; set; }
        /// <summary>
        /// 付折前金额（付币种）
        /// </summary>
        public virtual decimal Payamount { get; set; }
        /// <summary>
        /// 找金外币
        /// </summary>
        public virtual decimal Change { get; set; }
        /// <summary>
        /// 付款找金（RMB）
        /// </summary>
        public virtual decimal ChangeRmb { get; set; }
        /// <summary>
        /// 金额差异
        /// </summary>
        public virtual decimal AmountDiff { get; set; }
        /// <summary>
        /// 付款实收金额（付币种）
        /// </summary>
        public virtual decimal RealAmount { get; set; }
        /// <summary>
        /// 付款面额（RMB）
        /// </summary>
        public virtual decimal Face { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 储值卡余额
        /// </summary>
        public virtual decimal CardRemain { get; set; }
        /// <summary>
        /// 积分卡积分
        /// </summary>
        public virtual decimal CardPoint { get; set; }
        /// <summary>
        /// 主卡积分
        /// </summary>
        public virtual decimal Point { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Hqflag { get; set; }
        /// <summary>
        /// 操作员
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
        /// 退菜单处理
        /// </summary>
        public virtual string Errordeal { get; set; }
        /// <summary>
        /// POS交易单号
        /// </summary>
        public virtual string TicketNo { get; set; }
        /// <summary>
        /// 结算卡内码
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 挂account参数
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// 支付宝授权码
        /// </summary>
        public virtual string Alitoken { get; set; }
        /// <summary>
        /// 支付宝离线支付标志F未上传 T上传
        /// </summary>
        public virtual string OfflineWxpayflag { get; set; }
        /// <summary>
        /// 付款实收金额（付币种）
        /// </summary>
        public virtual decimal PayRealAmount { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public virtual string PosNo { get; set; }
        /// <summary>
        /// 微信openid
        /// </summary>
        public virtual string WX_sub_openid { get; set; }
        /// <summary>
        /// kzTradeNo
        /// </summary>
        public virtual string KzTradeNo { get; set; }
        /// <summary>
        /// 收取凭证名称
        /// </summary>
        public virtual string VoucherName { get; set; }
        /// <summary>
        /// 到账金额
        /// </summary>
        public virtual decimal NumReceived { get; set; }
    }
    /// <summary>
    /// Binds every property declared on CheckoutDetail_Hq to a column, plus the UUID it inherits
    /// from BaseEntity; a property added to the entity is stored only once it gets a chain here.
    /// </summary>
    public class CheckoutDetail_HqMap : EntityMappingConfiguration<CheckoutDetail_Hq>
    {
        /// <summary>
        /// Two members are marked HasPrimaryKey, so the key is composite and any lookup or update
        /// by key needs both the branch code and the flow ID.
        /// </summary>
        public CheckoutDetail_HqMap()
        {
            // This is the head-office table (cyhq prefix). The branch-side master below uses the
            // selrofen prefix, so each record is written to the table of its own side.
            this.Table("cyhq_u_checkout_detail");
            // BranchNo has no length limit or required flag of its own; being part of the key is
            // what constrains it.
            this.Property(t => t.BranchNo)
                .HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            // FlowID is a long, so an unassigned value is 0, not null; two new rows of the same
            // branch both left at 0 would share one key.
            this.Property(t => t.FlowID)
                .HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Payno is required and limited to 15 characters, although the header mapping below
            // puts no length limit on its own Payno key.
            this.Property(t => t.Payno)
                .HasColumnName("ch_payno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();
            // PayModeNo is required and at most 2 characters, so a payment mode code of three or
            // more characters cannot be stored in this column.
            this.Property(t => t.PayModeNo)
                .HasColumnName("ch_paymodeno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            // From here on, the numeric columns are optional in the mapping, but the entity holds
            // non-nullable decimals, so the object always has a value to give them.
            this.Property(t => t.Rate)
                .HasColumnName("num_rate").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Payamount)
                .HasColumnName("num_payamount").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Change)
                .HasColumnName("num_change").HasRequired(false).AddToEntityMapping();
            // Change and ChangeRmb are two separate columns, num_change and num_change_rmb, and
            // nothing in this class derives one from the other or from Rate.
            this.Property(t => t.ChangeRmb)
                .HasColumnName("num_change_rmb").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.AmountDiff)
                .HasColumnName("num_amount_diff").HasRequired(false).AddToEntityMapping();
            // RealAmount (num_realamount) and PayRealAmount (num_payrealamount) have the same
            // summary but are distinct columns; setting one leaves the other at its own value.
            this.Property(t => t.RealAmount)
                .HasColumnName("num_realamount").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Face)
                .HasColumnName("num_face").HasRequired(false).AddToEntityMapping();
            // MemberNo is stored in the column vch_voucherno, while the header mapping stores its
            // MemberNo in vch_memberno; SQL written by hand against this table must use
            // vch_voucherno.
            this.Property(t => t.MemberNo)
                .HasColumnName("vch_voucherno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.CardRemain)
                .HasColumnName("num_card_remain").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.CardPoint)
                .HasColumnName("num_card_point").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Point)
                .HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            // PayRealAmount is mapped among the amount columns even though the class declares it
            // much later; only the column name matters, not the order of the chains.
            this.Property(t => t.PayRealAmount)
                .HasColumnName("num_payrealamount").HasRequired(false).AddToEntityMapping();
            // Hqflag and Upflag have the same summary but go to separate one-character columns,
            // ch_hqflag and ch_upflag, so each is read and written on its own.
            this.Property(t => t.Hqflag)
                .HasColumnName("ch_hqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.OperID)
                .HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // DtOperdate is a non-nullable DateTime, so when it is never assigned it holds the
            // DateTime default even though the column is marked optional.
            this.Property(t => t.DtOperdate)
                .HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Computer)
                .HasColumnName("vch_computer").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(t => t.Upflag)
                .HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Errordeal)
                .HasColumnName("ch_errordeal").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // TicketNo is stored under the short column name vch_no, up to 20 characters.
            this.Property(t => t.TicketNo)
                .HasColumnName("vch_no").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // VoucherName and Memo allow up to 500 characters, the widest text columns of this
            // mapping.
            this.Property(t => t.VoucherName)
                .HasColumnName("vch_vouchername").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(t => t.Cardno)
                .HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.Memo)
                .HasColumnName("vch_memo").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            // Kind is limited to one character, so it can hold only a single-letter code.
            this.Property(t => t.Kind)
                .HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Alitoken allows up to 255 characters.
            this.Property(t => t.Alitoken)
                .HasColumnName("vch_alitoken").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
            // OfflineWxpayflag is limited to one character, which fits the single-letter values
            // its summary lists.
            this.Property(t => t.OfflineWxpayflag)
                .HasColumnName("ch_offline_wxpayflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is not declared in this class, so it comes from BaseEntity. Apart from it, only
            // Payno and PayModeNo are marked required. It is capped at 40 characters.
            this.Property(t => t.UUID)
                .HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(t => t.PosNo)
                .HasColumnName("vch_posno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.WX_sub_openid)
                .HasColumnName("wx_sub_openid").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            // The column names wx_sub_openid and kzTradeNo keep their own casing and style. On a
            // database that compares names case-sensitively, they must match exactly.
            this.Property(t => t.KzTradeNo)
               .HasColumnName("kzTradeNo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(t => t.NumReceived)
                .HasColumnName("num_received").HasRequired(false).AddToEntityMapping();
            // Runs after every property chain, so the configuration it registers already contains
            // all of the columns above.
            this.AddToEntityMapping();
        }
    }
    #endregion

    #region 结账单主表
    /// <summary>
    /// Bill header held in the branch-side table. Payno alone is the key and there is no branch
    /// code, so one Payno can appear only once in this table. DtCancel is the only nullable date,
    /// so it can stay empty, while DtOperdate and DtDate always hold a value.
    /// </summary>
    [Serializable]
    public class CheckoutMaster : BaseEntity
    {
        /// <summary>
        /// 结账单号
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 餐桌号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public virtual decimal Cost { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public virtual decimal Discount { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public virtual decimal Present { get; set; }
        /// <summary>
        /// 付款折扣
        /// </summary>
        public virtual decimal PayDiscount { get; set; }
        /// <summary>
        /// 员工折扣
        /// </summary>
        public virtual decimal Allowance { get; set; }
        /// <summary>
        /// 结账单状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 结账日期
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 取消操作员
        /// </summary>
        public virtual string Cancel { get; set; }
        /// <summary>
        /// 取消日期
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// 计算机名
        /// </summary>
        public virtual string Computer { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal Gift { get; set; }
        /// <summary>
        /// 发票金额
        /// </summary>
        public virtual decimal Invoice { get; set; }
        /// <summary>
        /// 营业类型
        /// </summary>
        public virtual string Bustype { get; set; }
        /// <summary>
        /// 赠送标志
        /// </summary>
        public virtual string Giftflag { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public virtual DateTime DtDate { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 总部上传
        /// </summary>
        public virtual string Hq { get; set; }
        /// <summary>
        /// 没有结算的结账单单号
        /// </summary>
        public virtual string Unpayno { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public virtual string PosNo { get; set; }

        /// <summary>
        /// 取单号
        /// </summary>
        public string GetFoodNo { get; set; }
        /// <summary>
        /// 取消结账单原因
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// kzTradeNo
        /// </summary>
        public virtual string KzTradeNo { get; set; }
        /// <summary>
        /// 到账金额
        /// </summary>
        public virtual decimal NumReceived { get; set; }
        /// <summary>
        /// 业务redis消息id
        /// </summary>
        public virtual string SxId { get; set; }
        /// <summary>
        /// 服务金
        /// </summary>
        public virtual decimal ServiceAmt { get; set; }
    }
    /// <summary>
    /// Binds every property of CheckoutMaster, including GetFoodNo and ServiceAmt, to a column of
    /// the header table.
    /// </summary>
    public class CheckoutMasterMap : EntityMappingConfiguration<CheckoutMaster>
    {
        /// <summary>
        /// Only Payno is marked HasPrimaryKey here, so the key has a single column, unlike the
        /// two-column key of the detail mapping.
        /// </summary>
        public CheckoutMasterMap()
        {
            // This is the branch-side table (selrofen prefix).
            this.Table("selrofen_u_checkout_master");
            // The key column ch_payno has no maximum length in this mapping, while the detail
            // mapping caps its ch_payno at 15 characters.
            this.Property(t => t.Payno)
                .HasColumnName("ch_payno").HasPrimaryKey().AddToEntityMapping();
            // Billno is required and limited to 15 characters.
            this.Property(t => t.Billno)
                .HasColumnName("ch_billno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();
            // Tableno is required and limited to 4 characters, so a longer table code cannot be
            // stored.
            this.Property(t => t.Tableno)
                .HasColumnName("ch_tableno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(t => t.Cost)
                .HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Discount)
                .HasColumnName("num_discount").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Present)
                .HasColumnName("num_present").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.PayDiscount)
                .HasColumnName("num_pay_discount").HasRequired(false).AddToEntityMapping();
            // ServiceAmt is stored in num_service. Its column name differs from its property name,
            // so a search for the column will not find the property by name.
            this.Property(t => t.ServiceAmt)
                .HasColumnName("num_service").HasRequired(false).AddToEntityMapping();
            // Allowance is the only amount column marked required here; every other amount in this
            // mapping uses HasRequired(false).
            this.Property(t => t.Allowance)
                .HasColumnName("num_allowance").HasRequired(true).AddToEntityMapping();
            this.Property(t => t.State)
                .HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // OperID and Cancel both use 6-character columns, so a cancelling operator's code must
            // fit the same width as the operator who closed the bill.
            this.Property(t => t.OperID)
                .HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(t => t.DtOperdate)
                .HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Cancel)
                .HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // DtCancel maps a nullable DateTime, so this column can receive null, unlike
            // dt_operdate and dt_date, whose properties always hold a value.
            this.Property(t => t.DtCancel)
                .HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Computer)
                .HasColumnName("vch_computer").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(t => t.Gift)
                .HasColumnName("num_gift").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Invoice)
                .HasColumnName("num_invoice").HasRequired(false).AddToEntityMapping();
            // Bustype allows 2 characters, the same width as PayModeNo in the detail mapping.
            this.Property(t => t.Bustype)
                .HasColumnName("ch_bustype").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(t => t.Giftflag)
                .HasColumnName("ch_giftflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Upflag)
                .HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // DtDate (dt_date) and DtOperdate (dt_operdate) are separate columns. Setting one does
            // not set the other.
            this.Property(t => t.DtDate)
                .HasColumnName("dt_date").HasRequired(false).AddToEntityMapping();
            // Here MemberNo goes to vch_memberno, whereas the detail mapping stores its MemberNo
            // in vch_voucherno.
            this.Property(t => t.MemberNo)
                .HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.Hq)
                .HasColumnName("ch_hq").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Unpayno allows 30 characters, twice the 15 the detail mapping gives to Payno.
            this.Property(t => t.Unpayno)
                .HasColumnName("ch_unpayno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // UUID, inherited from BaseEntity, is required and capped at 40 characters, as in the
            // detail mapping.
            this.Property(t => t.UUID)
                .HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(t => t.PosNo)
                .HasColumnName("vch_posno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // Reason allows up to 500 characters.
            this.Property(t => t.Reason)
                .HasColumnName("vch_reason").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            // GetFoodNo is limited to 10 characters.
            this.Property(t => t.GetFoodNo)
                .HasColumnName("ch_getfoodno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // The kzTradeNo column keeps the same spelling and 100-character limit as in the
            // detail mapping.
            this.Property(t => t.KzTradeNo)
                .HasColumnName("kzTradeNo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            // SxId is stored in sx_id, up to 100 characters.
            this.Property(t => t.SxId)
                .HasColumnName("sx_id").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(t => t.NumReceived)
                .HasColumnName("num_received").HasRequired(false).AddToEntityMapping();
            // Registers the configuration once the column chains above have all been declared.
            this.AddToEntityMapping();
        }
    }
    #endregion

    #region HQ结账单
    /// <summary>
    /// Header with the same fields as CheckoutMaster plus BranchNo. It has no GetFoodNo, Reason,
    /// KzTradeNo or ServiceAmt, and unlike the other two entities it has no Serializable attribute.
    /// A header moved into this type from CheckoutMaster has nowhere to keep those four values.
    /// </summary>
    public class CheckoutMaster_Hq : BaseEntity
    {
        /// <summary>
        /// 门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 结账单号
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 餐桌号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public virtual decimal Cost { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public virtual decimal Discount { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public virtual decimal Present { get; set; }
        /// <summary>
        /// 付款折扣
        /// </summary>
        public virtual decimal PayDiscount { get; set; }
        /// <summary>
        /// 员工折扣
        /// </summary>
        public virtual decimal Allowance { get; set; }
        /// <summary>
        /// 结账单状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 结账日期
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 取消操作员
        /// </summary>
        public virtual string Cancel { get; set; }
        /// <summary>
        /// 取消日期
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// 计算机名
        /// </summary>
        public virtual string Computer { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal Gift { get; set; }
        /// <summary>
        /// 发票金额
        /// </summary>
        public virtual decimal Invoice { get; set; }
        /// <summary>
        /// 营业类型
        /// </summary>
        public virtual string Bustype { get; set; }
        /// <summary>
        /// 赠送标志
        /// </summary>
        public virtual string Giftflag { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public virtual DateTime DtDate { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 总部
        /// </summary>
        public virtual string Hq { get; set; }
        /// <summary>
        /// 没有结算的结账单单号
        /// </summary>
        public virtual string Unpayno { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public virtual string PosNo { get; set; }
        /// <summary>
        /// 到账金额
        /// </summary>
        public virtual decimal NumReceived { get; set; }

        /// <summary>
        /// 业务SxId
        /// </summary>
        public virtual string SxId { get; set; }
    }
    #endregion
}

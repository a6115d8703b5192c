/*
 * Describes a takeaway bill and maps it onto the selrofen_u_togo table. UTogo carries one bill's
 * amounts, customer contact, dates, payment and status flags, and online-order data. UTogoMap's
 * constructor binds those properties to columns, marking each money column required or optional to
 * match whether its property is nullable, and then registers the configuration with
 * AddToEntityMapping. VchMemberNo is the one UTogo property it leaves unconfigured. The UUID
 * column comes from a property that UTogo inherits rather than declares.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 外卖单
    /// </summary>
    [Serializable]
    public class UTogo : BaseEntity
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string ChBillno { get; set; }

        /// <summary>
        /// 原始价
        /// </summary>
        public virtual decimal? NumCost { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public virtual decimal? NumDiscount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal? NumPresent { get; set; }

        /// <summary>
        /// 调整金额
        /// </summary>
        public virtual decimal Allowance { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public virtual decimal? NumBlotout { get; set; }

        /// <summary>
        /// 预收
        /// </summary>
        public virtual decimal? NumIntend { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string VchTogoOperID { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public virtual string VchAddress { get; set; }

        /// <summary>
        /// 顾客姓名
        /// </summary>
        public virtual string VchPerson { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public virtual string VchTel { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 制单日期
        /// </summary>
        public virtual DateTime? DtOperdate { get; set; }

        /// <summary>
        /// 派送日期
        /// </summary>
        public virtual DateTime? DtDeliver { get; set; }

        /// <summary>
        /// P=预付 V=记帐
        /// </summary>
        public virtual string ChPayflag { get; set; }

        /// <summary>
        /// 对应的付款单
        /// </summary>
        public virtual string ChPayno { get; set; }

        /// <summary>
        /// S=已派送 其它=未派送
        /// </summary>
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VchMemo { get; set; }


        /// <summary>
        /// 订单b2c对应的微信交易号
        /// </summary>
        public virtual string ChWxpayno { get; set; }

        /// <summary>
        /// B2C订单状态
        /// </summary>
        public virtual string ChState { get; set; }

        /// <summary>
        /// 标记是否网上营业系统产生的单据 (ws)
        /// </summary>
        public virtual string WsFlag { get; set; }

        /// <summary>
        /// 来源 20=B2C
        /// </summary>
        public virtual string ChOrigin { get; set; }

        /// <summary>
        /// 当日帐单流水号
        /// </summary>
        public virtual string DaySeq { get; set; }

        /// <summary>
        /// 取餐码
        /// </summary>
        public virtual string Getfoodno { get; set; }

        /// <summary>
        /// B2C下单日期
        /// </summary>
        public virtual DateTime? DtOrderDate { get; set; }

        /// <summary>
        /// B2C指定用餐时间
        /// </summary>
        public virtual DateTime? Diningtime { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string VchMemberNo { get; set; }

        /// <summary>
        /// 对应的网络订单号(来自不同的平台)
        /// </summary>
        public virtual string ChBillnoOnLine { get; set; }

        /// <summary>
        /// 优惠方式备注
        /// </summary>
        public virtual string DiscountMemo { get; set; }

        /// <summary>
        /// SMSpType 15 = 半价 16 = 买赠 18 = 折扣
        /// </summary>
        public virtual string SMSpType { get; set; }

        /// <summary>
        /// 厨房变更初始下降金额(半价等优惠下降的值)
        /// </summary>
        public virtual decimal ForecastChangeAmt { get; set; }
        /// <summary>
        /// 是否是外卖
        /// </summary>
        public virtual string IsTakeOut { get; set; }

        /// <summary>
        /// 外卖订单小票是否已打印标识
        /// </summary>
        public virtual string is_print { get; set; }
    }

    /// <summary>
    /// 账单记录外卖信息
    /// </summary>
    public class UTogoMap : EntityMappingConfiguration<UTogo>
    {
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UTogoMap()
        {
           
            // Takeaway orders are keyed by bill number alone in selrofen_u_togo.
            this.Table("selrofen_u_togo");
            // The key sets neither a maximum length nor a required flag, unlike most string
            // columns below.
            this.Property(entity=>entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey();
            // Online order numbers get up to 50 characters.
            this.Property(entity => entity.ChBillnoOnLine).HasColumnName("ch_billnoonline").HasRequired(false).HasMaxLength(50);
            this.Property(entity => entity.NumCost).HasColumnName("num_cost").HasRequired(false);
            this.Property(entity => entity.NumDiscount).HasColumnName("num_discount").HasRequired(false);
            this.Property(entity => entity.NumPresent).HasColumnName("num_present").HasRequired(false);
            // Allowance is the only required amount among these, in line with its non-nullable
            // decimal property; the other five amounts can be null.
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired();
            this.Property(entity => entity.NumBlotout).HasColumnName("num_blotout").HasRequired(false);
            this.Property(entity => entity.NumIntend).HasColumnName("num_intend").HasRequired(false);
            // Both operator ids are capped at six characters.
            this.Property(entity => entity.VchTogoOperID).HasColumnName("vch_togo_operID").HasRequired(false).HasMaxLength(6);
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60);
            this.Property(entity => entity.VchPerson).HasColumnName("vch_person").HasRequired(false).HasMaxLength(16);
            // The telephone column allows 200 characters, much wider than the 60 allowed for the
            // address.
            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(200);
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6);
            // The four date columns from here are optional, matching their nullable
            // properties.
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false);
            this.Property(entity => entity.DtOrderDate).HasColumnName("dt_OrderDate").HasRequired(false);
            this.Property(entity => entity.DtDeliver).HasColumnName("dt_deliver").HasRequired(false);
            this.Property(entity => entity.Diningtime).HasColumnName("dt_diningtime").HasRequired(false);
            // ChPayflag, ChUpflag and ChState each hold a single character, so each value must be
            // a one-letter code.
            this.Property(entity => entity.ChPayflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1);
            this.Property(entity => entity.ChPayno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15);
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1);
            this.Property(entity => entity.VchMemo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(200);
            // The payment transaction number gets up to 100 characters.
            this.Property(entity => entity.ChWxpayno).HasColumnName("ch_wxpayno").HasRequired(false).HasMaxLength(100);
            this.Property(entity => entity.ChState).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1);
            // UTogo declares no UUID property, so this binds one inherited through BaseEntity; it
            // is required and holds up to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired();
            this.Property(entity => entity.WsFlag).HasColumnName("ws_flag").HasRequired(false).HasMaxLength(1);
            // A two-character source code such as 20 fits this column exactly.
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasRequired(false).HasMaxLength(2);
            // The column name is the property name itself, unlike the prefixed columns around it.
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").HasRequired(false).HasMaxLength(50);
            // The pickup code is stored in ch_getfoodno, limited to ten characters.
            this.Property(entity => entity.Getfoodno).HasColumnName("ch_getfoodno").HasRequired(false).HasMaxLength(10);
            // The promotion type codes documented on SMSpType are two digits, well within this
            // 20-character limit.
            this.Property(entity => entity.SMSpType).HasColumnName("vch_sm_sp_type").HasRequired(false).HasMaxLength(20);
            // The discount memo gets the widest string column, at 500 characters.
            this.Property(entity => entity.DiscountMemo).HasColumnName("vch_discountmemo").HasRequired(false).HasMaxLength(500);
            // ForecastChangeAmt is required in line with its non-nullable decimal, like Allowance.
            this.Property(entity => entity.ForecastChangeAmt).HasColumnName("num_ForecastChangeAmt").HasRequired();
            // These two flags are optional and, unlike the other optional string columns, set no
            // maximum length.
            this.Property(entity => entity.IsTakeOut).HasColumnName("isTakeout").HasRequired(false);
            this.Property(entity => entity.is_print).HasColumnName("is_print").HasRequired(false);
            // Registration comes after the table and all columns are set.
            AddToEntityMapping(); 
        }
    }
}

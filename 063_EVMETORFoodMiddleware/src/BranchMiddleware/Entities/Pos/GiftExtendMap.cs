/*
 * Defines the GiftExtend record, which holds a multiple-use entry for a gift voucher, and maps it
 * onto the selrofen_u_gift_extend table. Rows are keyed by FlowID alone, which the map marks as an
 * identity column. Payno, Type, Upflag and UUID must be present on every row, while the amounts,
 * operator, date and memo may be null. The map class declares each column in its constructor and
 * then registers the configuration with its base class.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    #region 礼券多次使用记录表 
    /// <summary>
    /// 礼券多次使用记录表 
    /// </summary>
    [Serializable]
    public class GiftExtend : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 自增流水号
        /// </summary>
        public virtual Int64 FlowID { get; set; }
        /// <summary>
        /// 付款单号
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 类型：Y--消费使用，R--退货返还
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 本次使用前的金额
        /// </summary>
        public virtual decimal? Base { get; set; }
        /// <summary>
        /// 本次使用或退货返还时的金额
        /// </summary>
        public virtual decimal? Balance { get; set; }
        /// <summary>
        /// 本次消费使用或退货返还的真实金额
        /// </summary>
        public virtual decimal? Real { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 备注：如果类型是Y，则此字段是存活券号；如果类型是R，则此字段是原券号
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 上传标志：Y--已上传，其他是未传
        /// </summary>
        public virtual string Upflag { get; set; }
        #endregion Properties

    }
    #endregion 礼券多次使用记录表  

    #region 礼券多次使用记录表  Map Configuration
    /// <summary>
    /// Configures GiftExtend; all eleven column declarations run in the constructor before the
    /// single registration call.
    /// </summary>
    public class GiftExtendMap : EntityMappingConfiguration<GiftExtend>
    {
        public GiftExtendMap()
        {
            this.Table("selrofen_u_gift_extend");
            // FlowID is both the identity column and the only key, and unlike the other entries it
            // has no length or required setting.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey();
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired(true);
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(true);
            // The three amount columns have no length limit and accept null, which matches the
            // decimal? properties they are bound to.
            this.Property(entity => entity.Base).HasColumnName("num_base").HasRequired(false);
            this.Property(entity => entity.Balance).HasColumnName("num_balance").HasRequired(false);
            this.Property(entity => entity.Real).HasColumnName("num_real").HasRequired(false);
            // Operator and date may be null here; OperID is capped at 6 characters, the same limit
            // used for operator columns in the handover map.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false);
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false);
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(50).HasRequired(false);
            // Upflag is required and one character long, so every row must carry a flag value even
            // before it has been uploaded.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(true);
            // UUID is not declared in GiftExtend, so it is inherited from BaseEntity; it is
            // required and up to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true);
            // Runs last, so the base class receives every column declared above.
            base.AddToEntityMapping();
        }
    }
    #endregion 礼券多次使用记录表  Map Configuration
}

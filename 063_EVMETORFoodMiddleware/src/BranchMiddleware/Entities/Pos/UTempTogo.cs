using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 外带临时表
    /// </summary>
    [Serializable]
    public class UTempTogo:BaseEntity
    {
        /// <summary>
        /// 单据编号(唯一)
        /// </summary>
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public virtual decimal? NumCost { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public virtual decimal? NumDiscount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal? NumPresent { get; set; }
        /// <summary>
        /// 让利金额
        /// </summary>
        public virtual decimal Allowance { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public virtual decimal? NumBlotout { get; set; }
        /// <summary>
        /// 意付金额
        /// </summary>
        public virtual decimal? NumIntend { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string VchTogoOperID { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string VchAddress { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string VchPerson { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public virtual string VchTel { get; set; }
        /// <summary>
        /// 修改操作员编号
        /// </summary>
        public virtual string VchOperID { get; set; }
        /// <summary>
        /// 操作日期 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
        /// </summary>
        public virtual DateTime? DtOperdate { get; set; }
        /// <summary>
        /// 送货日期 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
        /// </summary>
        public virtual DateTime? DtDeliver { get; set; }
        /// <summary>
        /// 结算方式编号
        /// </summary>
        public virtual string ChPayflag { get; set; }
        /// <summary>
        /// 结算流水号
        /// </summary>
        public virtual string ChPayno { get; set; }
        /// <summary>
        /// 更新标志
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VchMemo { get; set; }
        /// <summary>
        /// 微信支付参考号
        /// </summary>
        public virtual string ChWxpayno { get; set; }
        /// <summary>
        /// 状态 1书面单据2电子单据
        /// </summary>
        public virtual string ChState { get; set; }
        /// <summary>
        /// 1:盈利确认2:结账确认0:不打印
        /// </summary>
        public virtual string WsFlag { get; set; }
        /// <summary>
        /// 单据来源
        /// </summary>
        public virtual string ChOrigin { get; set; }
        /// <summary>
        /// 平台每日流水号
        /// </summary>
        public virtual string DaySeq { get; set; }

        #region 扩展字段

        #endregion


    }
    /// <summary>
    /// 外带临时表
    /// </summary>
    public class UTempTogoMap : EntityMappingConfiguration<UTempTogo>
    {
        /// <summary>
        /// 外带临时表
        /// </summary>
        public UTempTogoMap()
        {
            //表
            this.Table("selrofen_u_tmp_togo");
            //单据编号(唯一)
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            //成本
            this.Property(entity => entity.NumCost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            //优惠金额
            this.Property(entity => entity.NumDiscount).HasColumnName("num_discount").HasRequired(false).AddToEntityMapping();
            //赠送金额
            this.Property(entity => entity.NumPresent).HasColumnName("num_present").HasRequired(false).AddToEntityMapping();
            //让利金额
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired(true).AddToEntityMapping();
            //抹零金额
            this.Property(entity => entity.NumBlotout).HasColumnName("num_blotout").HasRequired(false).AddToEntityMapping();
            //意付金额
            this.Property(entity => entity.NumIntend).HasColumnName("num_intend").HasRequired(false).AddToEntityMapping();
            //操作员编号
            this.Property(entity => entity.VchTogoOperID).HasColumnName("vch_togo_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            //地址
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            //联系人
            this.Property(entity => entity.VchPerson).HasColumnName("vch_person").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            //联系电话
            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            //修改操作员编号
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            //操作日期 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(true).AddToEntityMapping();
            //送货日期 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
            this.Property(entity => entity.DtDeliver).HasColumnName("dt_deliver").HasRequired(true).AddToEntityMapping();
            //结算方式编号
            this.Property(entity => entity.ChPayflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //结算流水号
            this.Property(entity => entity.ChPayno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            //更新标志
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //备注
            this.Property(entity => entity.VchMemo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            //微信支付参考号
            this.Property(entity => entity.ChWxpayno).HasColumnName("ch_wxpayno").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            //状态 1书面单据2电子单据
            this.Property(entity => entity.ChState).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //单据来源
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            //平台每日流水号
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").HasRequired(false).HasMaxLength(50).AddToEntityMapping();

            //附加配置
            this.AddToEntityMapping();
        }
    }
}

/*
 * Defines the shift-handover header record and maps it onto selrofen_u_handover. Each row is keyed
 * by Id alone. It stores the handing-over and accepting operators, the shift's begin and end
 * times, the spare and paid-in money, the status, upload and delete flags, and four totals kept
 * for report output. The map class declares all eighteen columns and then registers them with its
 * base class.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    #region 交接班表 
    /// <summary>
    /// 交接班表 
    /// </summary>
    [Serializable]
    public class Handover : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 自增加ID
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 交班操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime dtBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime dtEnd { get; set; }
        /// <summary>
        /// 备用金
        /// </summary>
        public virtual decimal? Spare { get; set; }
        /// <summary>
        /// 交接状态： Y--已交班；N--未交班；C--已交接；H--挂单查询
        /// </summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 接班操作员
        /// </summary>
        public virtual string AcceptOperID { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 交款金额
        /// </summary>
        public virtual decimal? Money { get; set; }
        /// <summary>
        /// 上传标志：Y--已上传，其他是未传
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 删除标志：Y--已删除，其他未删除
        /// </summary>
        public virtual string Delflag { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        public virtual decimal? Reserve { get; set; }
        /// <summary>
        /// 交班统计小计 用于输出报表
        /// </summary>
        public virtual decimal? Handtotal { get; set; }
        /// <summary>
        /// 统计已交班 用于输出报表
        /// </summary>
        public virtual decimal? Handalready { get; set; }
        /// <summary>
        /// 交班统计本次 用于输出报表
        /// </summary>
        public virtual decimal? Handmoney { get; set; }
        /// <summary>
        /// 交班统计合计 用于输出报表
        /// </summary>
        public virtual decimal? Diffmoney { get; set; }
        /// <summary>
        /// 交班类型
        /// </summary>
        public virtual string Type { get; set; }
        #endregion Properties

    }
    #endregion 交接班表  
    #region 交接班表  Map Configuration
    /// <summary>
    /// The map is named UHandoverMap while the entity is Handover; the constructor declares every
    /// column and then registers the configuration.
    /// </summary>
    public class UHandoverMap : EntityMappingConfiguration<Handover>
    {
        public UHandoverMap()
        {
            this.Table("selrofen_u_handover");
            // Id is the only key column and, unlike FlowID in the gift map, has no HasIdentity
            // call here.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(true);
            // dtBegin and dtEnd are non-nullable DateTime and marked required, so a Handover
            // always carries both; one left unset holds DateTime.MinValue.
            this.Property(entity => entity.dtBegin).HasColumnName("dt_begin").HasRequired(true);
            this.Property(entity => entity.dtEnd).HasColumnName("dt_end").HasRequired(true);
            this.Property(entity => entity.Spare).HasColumnName("num_spare").HasRequired(false);
            // Flag is one character and may be null, so a row can exist with none of the status
            // letters set.
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasMaxLength(1).HasRequired(false);
            // The accepting operator is optional and, like OperID, limited to 6 characters.
            this.Property(entity => entity.AcceptOperID).HasColumnName("vch_accept_operID").HasMaxLength(6).HasRequired(false);
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(100).HasRequired(false);
            // Money, like Spare above, is a nullable decimal with no length limit.
            this.Property(entity => entity.Money).HasColumnName("num_money").HasRequired(false);
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false);
            // Delflag is required while Upflag above is not, so every row must provide a
            // delete-flag value.
            this.Property(entity => entity.Delflag).HasColumnName("ch_delflag").HasMaxLength(1).HasRequired(true);
            this.Property(entity => entity.Reserve).HasColumnName("num_reserve").HasRequired(false);
            // The four report totals are optional decimals, and the map does not tie them to one
            // another or to Money.
            this.Property(entity => entity.Handtotal).HasColumnName("num_handtotal").HasRequired(false);
            this.Property(entity => entity.Handalready).HasColumnName("num_handalready").HasRequired(false);
            this.Property(entity => entity.Handmoney).HasColumnName("num_handmoney").HasRequired(false);
            this.Property(entity => entity.Diffmoney).HasColumnName("num_diffmoney").HasRequired(false);
            // Type is a single optional character.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false);
            // UUID is inherited from BaseEntity and required, with up to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true);
            // Runs after all eighteen column declarations, so the base class receives the complete
            // list.
            base.AddToEntityMapping();
        }
    }
    #endregion 交接班表  Map Configuration
}

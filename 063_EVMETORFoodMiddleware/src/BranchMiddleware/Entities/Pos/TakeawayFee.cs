using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 外带服务费
    /// </summary>
    [Serializable]
    public class TakeawayFee:BaseEntity
    {
        /// <summary>
        /// 行号
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo  { get; set; }
        /// <summary>
        /// 基础价格起始值(大于此值)
        /// </summary>
        public virtual decimal Start { get; set; }
        /// <summary>
        /// 基础价格终止值(小于等于此值)
        /// </summary>
        public virtual decimal End { get; set; }
        /// <summary>
        /// 费用类型 0.按份收费1.按比例收费
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 服务费
        /// </summary>
        public virtual decimal Fee { get; set; }

        #region 扩展字段

        #endregion


    }
    /// <summary>
    /// 外带服务费
    /// </summary>
    public class TakeawayFeeMap : EntityMappingConfiguration<TakeawayFee>
    {
        /// <summary>
        /// 外带服务费
        /// </summary>
        public TakeawayFeeMap()
        {
            //表
            this.Table("t_hq_takeawayfee");
            //行号
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            //分店编号
            this.Property(entity => entity.BranchNo ).HasColumnName("ch_branchno").HasMaxLength(4).AddToEntityMapping();
            //基础价格起始值(大于此值)
            this.Property(entity => entity.Start).HasColumnName("num_start").HasMaxLength(9).AddToEntityMapping();
            //基础价格终止值(小于等于此值)
            this.Property(entity => entity.End).HasColumnName("num_end").HasMaxLength(9).AddToEntityMapping();
            //费用类型 0.按份收费1.按比例收费
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).AddToEntityMapping();
            //服务费
            this.Property(entity => entity.Fee).HasColumnName("num_fee").HasMaxLength(9).AddToEntityMapping();

            //附加配置
            this.AddToEntityMapping();
        }
    }
}

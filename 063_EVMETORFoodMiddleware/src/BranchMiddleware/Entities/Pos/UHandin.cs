using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 收银员缴款表
    /// </summary>
    [Serializable]
    public class UHandin:BaseEntity
    {
        /// <summary>
        /// 行号
        /// </summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 收银员编号
        /// </summary>
        public virtual string Powerid { get; set; }
        /// <summary>
        /// 缴款日期 FORMAT_STRING:yyyy-mm-dd
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string Operid { get; set; }

        #region 扩展字段

        #endregion


    }
    /// <summary>
    /// 收银员缴款表
    /// </summary>
    public class UHandinMap : EntityMappingConfiguration<UHandin>
    {
        /// <summary>
        /// 收银员缴款表
        /// </summary>
        public UHandinMap()
        {
            //表
            this.Table("selrofen_u_handin");
            //行号
            this.Property(entity => entity.Flowid).HasColumnName("int_flowid").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            //收银员编号
            this.Property(entity => entity.Powerid).HasColumnName("vch_powerid").HasRequired(true).HasMaxLength(6).AddToEntityMapping();
            //缴款日期 FORMAT_STRING:yyyy-mm-dd
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            //金额
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            //标志
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //操作员编号
            this.Property(entity => entity.Operid).HasColumnName("vch_operid").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            //附加配置
            this.AddToEntityMapping();
        }
    }
}

using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 支出表
    /// </summary>
    [Serializable]
    public class UOther:BaseEntity
    {
        /// <summary>
        /// 行号
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 金额(负数)
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 领用人
        /// </summary>
        public virtual string Receiver { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作日期 FORMAT_STRING:yyyy-MM-dd
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }

        #region 扩展字段

        #endregion


    }
    /// <summary>
    /// 支出表
    /// </summary>
    public class UOtherMap : EntityMappingConfiguration<UOther>
    {
        /// <summary>
        /// 支出表
        /// </summary>
        public UOtherMap()
        {
            //表
            this.Table("selrofen_u_other");
            //行号
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            //类型
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            //金额(负数)
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            //领用人
            this.Property(entity => entity.Receiver).HasColumnName("vch_receiver").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            //备注
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            //操作员编号
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            //操作日期 FORMAT_STRING:yyyy-MM-dd
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            //上传标志
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            //UUID
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();

            //附加配置
            this.AddToEntityMapping();
        }
    }
}

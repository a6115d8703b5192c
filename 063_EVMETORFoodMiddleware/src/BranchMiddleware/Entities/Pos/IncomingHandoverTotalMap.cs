/*
 * Defines the rows of a handover payment total sheet and maps them onto selrofen_u_handover_total.
 * Each handover Id owns numbered rows, and the pair of Id and Row is the key. Each row holds two
 * item and amount pairs side by side and an optional height. Apart from the key and UUID, every
 * column may be null.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    #region 交接班交款合计表 
    /// <summary>
    /// 交接班交款合计表 
    /// </summary>
    [Serializable]
    public class HandoverTotal : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 交接班自动增加ID
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 行
        /// </summary>
        public virtual int Row { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual string Amount { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item2 { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual string Amount2 { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public virtual int? Height { get; set; }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }
        #endregion Properties

    }
    #endregion 交接班交款合计表  
    #region 交接班交款合计表  Map Configuration
    /// <summary>
    /// Configures HandoverTotal; all nine column declarations run in the constructor before
    /// registration.
    /// </summary>
    public class HandoverTotalMap : EntityMappingConfiguration<HandoverTotal>
    {
        public HandoverTotalMap()
        {
            this.Table("selrofen_u_handover_total");
            // Id and Row form a composite key: Id 7 with rows 1, 2 and 3 gives three distinct
            // rows, and a repeated row number under the same Id would clash.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey();
            this.Property(entity => entity.Row).HasColumnName("int_row").HasPrimaryKey();
            this.Property(entity => entity.Item).HasColumnName("vch_item").HasMaxLength(20).HasRequired(false);
            // Amount and Amount2 are strings limited to 20 characters, so an amount is passed as
            // text and must fit that length; for example, "12345.67" uses 8 characters.
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasMaxLength(20).HasRequired(false);
            this.Property(entity => entity.Item2).HasColumnName("vch_item2").HasMaxLength(20).HasRequired(false);
            this.Property(entity => entity.Amount2).HasColumnName("num_amount2").HasMaxLength(20).HasRequired(false);
            // Height is a nullable int with no length setting.
            this.Property(entity => entity.Height).HasColumnName("int_height").HasRequired(false);
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false);
            // UUID is inherited from BaseEntity and is the only required non-key column.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true);
            // Called once, after all nine properties are declared, so the registered mapping is
            // complete.
            base.AddToEntityMapping();
        }
    }
    #endregion 交接班交款合计表  Map Configuration
}

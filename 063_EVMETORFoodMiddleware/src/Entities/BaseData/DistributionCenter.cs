/*
 * Maps DistributionCenter onto table t_st_dc. DcNo is both the key and the only column marked
 * required, and it is capped at four characters. The name, principal and both phone columns share
 * a 16-character limit. The address allows 50 characters, the memo 64 and the print title 100, and
 * all of these are optional. The constructor sets the table first, binds every property, and calls
 * AddToEntityMapping on the whole configuration last.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 配送中心
    /// </summary>
    [Serializable]
    public class DistributionCenter : BaseEntity
    {
        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual  string DcNo { get; set; }
        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual  string DcName { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public virtual  string Principal { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual  string Tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public virtual  string HandTel { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual  string Address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual  string Memo { get; set; }

        /// <summary>
        /// 打印标题
        /// </summary>
        public virtual  string PrintTitle { get; set; }

    }
    /// <summary>
    /// 配送中心
    /// </summary>
    public class DistributionCenterMap : EntityMappingConfiguration<DistributionCenter>
    {
        public DistributionCenterMap()
        {
            this.Table("t_st_dc");
            Property(entity => entity.DcNo).HasColumnName("ch_dcno").HasRequired().HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DcName).HasColumnName("vch_dcname").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.HandTel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Memo maps to a column spelled Vch_memo, with a capital V unlike the other vch_
            // columns. PrintTitle maps to print_title, which has no type prefix. These strings are
            // used as column names exactly as written, so changing their spelling changes which
            // column is bound.
            Property(entity => entity.Memo).HasColumnName("Vch_memo").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
            Property(entity => entity.PrintTitle).HasColumnName("print_title").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.AddToEntityMapping();

        }
    }
}

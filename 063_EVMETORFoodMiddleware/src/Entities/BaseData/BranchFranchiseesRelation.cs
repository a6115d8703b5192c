/*
 * Defines the per-branch franchise record and maps it onto table t_branch_franchisees_relation.
 * The record holds the franchisee number, two money amounts, three dates and a remark.
 * BranchFranchiseesRelationMap sets the table first, then binds each property to a column through
 * one builder chain. It calls AddToEntityMapping on the whole configuration only after every
 * property is bound. BranchNo is the only property marked as key, so the mapping allows one
 * relation row per branch number.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class BranchFranchiseesRelation : BaseEntity
    {
        /// <summary>
        /// 分店号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 商号
        /// </summary>
        public virtual string FranchiseesNo { get; set; }
        /// <summary>
        /// 特许金
        /// </summary>
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 加盟费
        /// </summary>
        public virtual decimal BrandPrice { get; set; }
        /// <summary>
        /// 签约日期
        /// </summary>
        public virtual DateTime JoinDate { get; set; }
        /// <summary>
        /// 缴费日期
        /// </summary>
        public virtual DateTime DueRemind { get; set; }
        /// <summary>
        /// 测本提醒日期
        /// </summary>
        public virtual DateTime Remind { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark { get; set; }

    }
    /// <summary>
    /// 分店商联系
    /// </summary>
    public class BranchFranchiseesRelationMap : EntityMappingConfiguration<BranchFranchiseesRelation>
    {
        public BranchFranchiseesRelationMap()
        {
            this.Table("t_branch_franchisees_relation");
            // BranchNo is capped at four characters. As the key, it carries no HasRequired call,
            // while every other column here is marked HasRequired().
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.FranchiseesNo).HasColumnName("ch_franchiseesno").HasRequired().HasMaxLength(50).AddToEntityMapping();
            Property(entity => entity.Price).HasColumnName("num_price").HasRequired().HasMaxLength(9).AddToEntityMapping();
            // JoinDate is stored in column dt_date and Remind in dt_reminder, so these column
            // names do not follow the property names. BrandPrice is bound last, to
            // num_brandmanagement_price, although it is declared second.
            Property(entity => entity.JoinDate).HasColumnName("dt_date").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.DueRemind).HasColumnName("dt_due_remind").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Remind).HasColumnName("dt_reminder").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.BrandPrice).HasColumnName("num_brandmanagement_price").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Remark).HasColumnName("vch_remark").HasRequired().HasMaxLength(50).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}

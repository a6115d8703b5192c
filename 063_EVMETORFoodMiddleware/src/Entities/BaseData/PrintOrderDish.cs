/*
 * Maps per-branch dish print settings onto cyhq_print_orderdish. Rows are keyed by branch, dish
 * and spec together, and each carries an optional one-character isPrintOrder flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 排序菜品
    /// </summary>
    public class PrintOrderDish : BaseEntity
    {
        public virtual string BranchNo { get; set; }
        public virtual string DishNo { get; set; }
        public virtual string SubNo { get; set; }
        public virtual string SeriesNo { get; set; }
        public virtual string TypeNo { get; set; }
        public virtual string Spec { get; set; }
        public virtual string PrintFlag { get; set; }
    }
    public class PrintOrderDishMap : EntityMappingConfiguration<PrintOrderDish>
    {
        public PrintOrderDishMap()
        {
            this.Table("cyhq_print_orderdish");
            this.Property(entity => entity.BranchNo).HasColumnName("branchNo").HasMaxLength(4).HasPrimaryKey();
            this.Property(entity => entity.DishNo).HasColumnName("dishNo").HasMaxLength(7).HasPrimaryKey();
            // Spec is part of the key, so the same dish in one branch can carry a separate print
            // flag for each spec of up to 20 characters.
            this.Property(entity => entity.Spec).HasColumnName("dishSpec").HasMaxLength(20).HasPrimaryKey();
            // isPrintOrder is the only non-key column and the only one allowed to be null.
            this.Property(entity => entity.PrintFlag).HasColumnName("isPrintOrder").HasRequired(false).HasMaxLength(1);
            this.AddToEntityMapping();
        }
    }
}

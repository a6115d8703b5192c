/*
 * Holds one branch's target amounts for a year and maps them onto t_da_branch_target, with one
 * nullable decimal per calendar month plus a memo. BranchTarget carries the values. The
 * BranchTargetMap constructor names the table, ties each property to a column of the same name and
 * marks year and ch_branchno as the composite key, then ends with AddToEntityMapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Marked [Serializable] so instances can be used with serializers that require the attribute.
    /// </summary>
    [Serializable]
    public class BranchTarget : BaseEntity
    {
        /// <summary>
        /// The year is kept as a string, and the mapping limits it to 4 characters.
        /// </summary>
        public string year { get; set; }
        /// <summary>
        /// Year and branch number are both marked as key, so the mapping identifies one row per
        /// branch and year.
        /// </summary>
        public string ch_branchno { get; set; }
        /// <summary>
        /// Each month amount is nullable, so a month with no target can be told apart from a target
        /// of zero.
        /// </summary>
        public decimal? jan_amt { get; set; }
        public decimal? feb_amt { get; set; }
        public decimal? mar_amt { get; set; }
        public decimal? apr_amt { get; set; }
        public decimal? may_amt { get; set; }
        public decimal? jun_amt { get; set; }
        public decimal? jul_amt { get; set; }
        public decimal? aug_amt { get; set; }
        public decimal? sep_amt { get; set; }
        public decimal? oct_amt { get; set; }
        public decimal? nov_amt { get; set; }
        public decimal? dec_amt { get; set; }
        /// <summary>
        /// A free-text note, limited to 50 characters by the mapping.
        /// </summary>
        public String memo { get; set; }
    }

    /// <summary>
    /// Every column name here equals its property name, but the link comes from the HasColumnName
    /// strings, so renaming a property in C# leaves its column unchanged.
    /// </summary>
    public class BranchTargetMap : EntityMappingConfiguration<BranchTarget>
    {
        public BranchTargetMap()
        {
            this.Table("t_da_branch_target");
            // The year is registered first as a key and ch_branchno second, and both must be set
            // before a row can be identified.
            this.Property(entity => entity.year).HasColumnName("year").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ch_branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // All twelve month columns share HasMaxLength(9), applied here to decimal values
            // rather than strings.
            this.Property(entity => entity.jan_amt).HasColumnName("jan_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.feb_amt).HasColumnName("feb_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.mar_amt).HasColumnName("mar_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.apr_amt).HasColumnName("apr_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.may_amt).HasColumnName("may_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.jun_amt).HasColumnName("jun_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.jul_amt).HasColumnName("jul_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.aug_amt).HasColumnName("aug_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.sep_amt).HasColumnName("sep_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.oct_amt).HasColumnName("oct_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.nov_amt).HasColumnName("nov_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.dec_amt).HasColumnName("dec_amt").HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(50).AddToEntityMapping();
            // Runs after all fifteen properties are registered.
            this.AddToEntityMapping();
        }
    }
}

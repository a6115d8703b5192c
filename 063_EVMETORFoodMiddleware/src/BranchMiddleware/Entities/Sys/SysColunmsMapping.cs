/*
 * Declares a column-layout record tied to a form and an operator and maps it to table
 * t_sys_columns. Each row holds one column's ID, name, order, flags, format, width, alignment and
 * calculation settings. The key spans four members: FrmId, OperId, ColumnId and ColumnName. As a
 * result, the same operator can keep separate rows for each form.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    [Serializable]
    public class SysColunms : BaseEntity
    {
        public virtual string FrmId { get; set; }

        public virtual string OperId { get; set; }

        /// <summary>
        /// OperDate is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        public virtual string ColumnId { get; set; }

        public virtual int ColumnOrder { get; set; }

        public virtual string ColumnName { get; set; }

        public virtual string ColumnFlag { get; set; }

        public virtual string ColumnFormat { get; set; }

        public virtual int ColumnWidth { get; set; }

        public virtual string ColumnVisible { get; set; }

        public virtual string ColumnPrint { get; set; }

        public virtual string ColumnSum { get; set; }

        /// <summary>
        /// This member and the next two are declared without virtual, unlike those above, so a
        /// subclass cannot override them.
        /// </summary>
        public string Alignment { get; set; }

        public string IsAutoCalcDiv { get; set; }

        public string CalcColumns { get; set; }
    }

    public class SysColunmsMap : EntityMappingConfiguration<SysColunms>
    {
        public SysColunmsMap()
        {
            Table("t_sys_columns");
            // FrmId, OperId, ColumnId and ColumnName are all marked primary key. OperDate is
            // required but not part of the key.
            Property(entity => entity.FrmId).HasColumnName("FrmId").HasPrimaryKey().HasMaxLength(100).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("OperId").HasPrimaryKey().HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("OperDate").HasRequired(true).AddToEntityMapping();
            // ColumnOrder and ColumnWidth map int members, yet each carries a length cap of 10.
            Property(entity => entity.ColumnOrder).HasColumnName("ColumnOrder").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // ColumnId is marked as key and also as not required, making it the only key column
            // here flagged optional.
            Property(entity => entity.ColumnId).HasColumnName("ColumnId").HasPrimaryKey().HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.ColumnName).HasColumnName("ColumnName").HasPrimaryKey().HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            // The one-character flag columns ColumnFlag, ColumnVisible, ColumnPrint, ColumnSum and
            // IsAutoCalcDiv are all required.
            Property(entity => entity.ColumnFlag).HasColumnName("ColumnFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.ColumnFormat).HasColumnName("ColumnFormat").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.ColumnWidth).HasColumnName("ColumnWidth").HasRequired(true).HasMaxLength(10).AddToEntityMapping();
            Property(entity => entity.ColumnVisible).HasColumnName("ColumnVisible").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.ColumnPrint).HasColumnName("ColumnPrint").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.ColumnSum).HasColumnName("ColumnSum").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Alignment).HasColumnName("Alignment").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.IsAutoCalcDiv).HasColumnName("IsAutoCalcDiv").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // CalcColumns allows up to 50 characters. It is required, like every column after
            // OperDate except ColumnOrder and ColumnId.
            Property(entity => entity.CalcColumns).HasColumnName("CalcColumns").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
            // Runs once, after every property chain has been added.
            AddToEntityMapping();
        }
    }
}

/*
 * Configures how SysColunms properties map to columns of t_sys_columns. The constructor builds one
 * Property chain per property, each ending in AddToEntityMapping, and then calls
 * base.AddToEntityMapping as its last step. Unlike the other maps in this namespace, every column
 * name here equals its property name, so a renamed property keeps its column only if its
 * HasColumnName string is left as it was.
 */
namespace EVMETOR.Middleware.Entities.Sys
{
    using EVMETOR.Core.Data.Mapping;
    
    public class SysColunmsMap : EntityMappingConfiguration<SysColunms>
    {
        public SysColunmsMap()
        {
            this.Table("t_sys_columns");

            // FrmId, OperId, ColumnId and ColumnName are the four properties marked HasPrimaryKey,
            // so a row is picked out by all four together; FrmId sets no HasRequired at all.
            this.Property(entity => entity.FrmId).HasColumnName("FrmId").HasMaxLength(100).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("OperId").HasRequired(true).HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // OperDate is the only property in this map with no HasMaxLength call.
            this.Property(entity => entity.OperDate).HasColumnName("OperDate").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.ColumnOrder).HasColumnName("ColumnOrder").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.ColumnId).HasColumnName("ColumnId").HasRequired(false).HasMaxLength(30).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ColumnName).HasColumnName("ColumnName").HasRequired(true).HasPrimaryKey().HasMaxLength(30).AddToEntityMapping();
            // ColumnFlag, ColumnVisible, ColumnPrint, ColumnSum and IsAutoCalcDiv are each
            // required and capped at one character.
            this.Property(entity => entity.ColumnFlag).HasColumnName("ColumnFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ColumnFormat).HasColumnName("ColumnFormat").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ColumnWidth).HasColumnName("ColumnWidth").HasRequired(true).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.ColumnVisible).HasColumnName("ColumnVisible").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ColumnPrint).HasColumnName("ColumnPrint").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ColumnSum).HasColumnName("ColumnSum").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Alignment).HasColumnName("Alignment").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.IsAutoCalcDiv).HasColumnName("IsAutoCalcDiv").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CalcColumns).HasColumnName("CalcColumns").HasRequired(true).HasMaxLength(50).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }

}

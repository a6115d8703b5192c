/*
 * Maps ShortCut onto its table: the constructor sets the table name, binds each of seven
 * properties to a column with its key, required flag and maximum length, then ends with the
 * entity-level AddToEntityMapping call.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Maps the ShortCut entity onto the selrofen_u_short_cut table, one row per keyboard shortcut
    /// binding.
    /// </summary>
    public class ShortCutMap : EntityMappingConfiguration<ShortCut>
    {
        public ShortCutMap()
        {
            //table
            this.Table("selrofen_u_short_cut");

            // The button name is the primary key yet marked not required, while the three ch_ text
            // columns are required.
            this.Property(entity => entity.VchBtnName).HasColumnName("vch_btnname").HasPrimaryKey().HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChFuncDesc).HasColumnName("ch_funcdesc").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChCurrentShortCut).HasColumnName("ch_currentshortcut").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.IntCurrentShortCutV).HasColumnName("int_currentchortcutv").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChDefaultShortCut).HasColumnName("ch_defaultshortcut").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.IntDefaultShortCutV).HasColumnName("int_defaultshortcutv").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.UseType).HasColumnName("useType").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            // Called after every property call above, so any new property mapping belongs before
            // this line.
            this.AddToEntityMapping();
        }
    }
}

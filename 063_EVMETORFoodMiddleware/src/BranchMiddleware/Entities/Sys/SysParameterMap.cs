/*
 * Maps SysParameter onto selrofen_sys_parameter. The constructor names the table, gives every
 * property one fluent chain with a column name and a maximum length, and ends with a type-level
 * AddToEntityMapping call. Only the parameter name is the key, and every other column is
 * explicitly marked not required, so as far as this map is concerned a row may hold just a name.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 类-系统参数映射
    /// </summary>
    public class SysParameterMap : EntityMappingConfiguration<SysParameter>
    {
        /// <summary>
        /// 映射
        /// </summary>
        public SysParameterMap()
        {
            Table("selrofen_sys_parameter");

            // The key chain has HasPrimaryKey and a 60-character limit but no HasRequired call,
            // unlike every other chain in this constructor.
            Property(entity => entity.VchParameter)
                .HasColumnName("vch_parameter")
                .HasPrimaryKey()
                .HasMaxLength(60)
                .AddToEntityMapping();

            Property(entity => entity.VchValue)
                .HasColumnName("vch_value")
                .HasMaxLength(60)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchExplain)
                .HasColumnName("vch_explain")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // The nine layout columns from vch_x to vch_group share a 10-character limit. Because
            // SysParameter keeps them as strings, a size or coordinate is stored as text of at
            // most 10 characters.
            Property(entity => entity.VchX)
                .HasColumnName("vch_x")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchY)
                .HasColumnName("vch_y")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchWidth)
                .HasColumnName("vch_width")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchHeight)
                .HasColumnName("vch_height")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchFontsize)
                .HasColumnName("vch_fontsize")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchFontweight)
                .HasColumnName("vch_fontweight")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchAlignment)
                .HasColumnName("vch_alignment")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchType)
                .HasColumnName("vch_type")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchGroup)
                .HasColumnName("vch_group")
                .HasMaxLength(10)
                .HasRequired(false)
                .AddToEntityMapping();

            // vch_file allows 1024 characters, far wider than any other column in this table.
            Property(entity => entity.VchFile)
                .HasColumnName("vch_file")
                .HasMaxLength(1024)
                .HasRequired(false)
                .AddToEntityMapping();
            // Follows the last column chain, in the same order used by the other maps here.
            AddToEntityMapping();
        }
    }
}

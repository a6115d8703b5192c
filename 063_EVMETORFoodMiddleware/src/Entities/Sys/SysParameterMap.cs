/*
 * Configures how each SysParameter property maps to a column: the parameter name is the key, and
 * every other column is optional text. Besides Value and Explain, nine columns hold layout-style
 * settings, each stored as a string of at most ten characters, and a closing AddToEntityMapping
 * follows all the property chains.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities;
namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Maps SysParameter to selrofen_sys_parameter, one row for each parameter name.
    /// </summary>
    public class SysParameterMap : EntityMappingConfiguration<SysParameter>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public SysParameterMap()
        {
            #region Table metadata

            Table("selrofen_sys_parameter");

            // Parameter names may be up to 100 characters and must be unique, since this is the
            // only key.
            Property(entity => entity.Parameter)
                .HasColumnName("vch_parameter")
                .HasMaxLength(100)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Value is limited to 60 characters and Explain to 40, so longer settings or
            // descriptions do not fit these columns.
            Property(entity => entity.Value)
                .HasColumnName("vch_value")
                .HasRequired(false)
                .HasMaxLength(60)
                .AddToEntityMapping();

            Property(entity => entity.Explain)
                .HasColumnName("vch_explain")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();

            // X, Y, Width and Height are strings, so code that reads them as numbers must parse
            // them, and a missing value stays null rather than zero.
            Property(entity => entity.X)
               .HasColumnName("vch_x")
               .HasRequired(false)
               .HasMaxLength(10)
               .AddToEntityMapping();

            Property(entity => entity.Y)
                .HasColumnName("vch_y")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            Property(entity => entity.Width)
                .HasColumnName("vch_width")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            Property(entity => entity.Height)
                .HasColumnName("vch_height")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            // Font size, font weight and alignment use the same ten-character text limit.
            Property(entity => entity.Fontsize)
                .HasColumnName("vch_fontsize")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            Property(entity => entity.Fontweight)
                .HasColumnName("vch_fontweight")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            Property(entity => entity.Alignment)
                .HasColumnName("vch_alignment")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            Property(entity => entity.Type)
                .HasColumnName("vch_type")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();
                
            // Group maps to vch_group, so the column name is not the bare SQL keyword GROUP.
            Property(entity => entity.Group)
                .HasColumnName("vch_group")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}

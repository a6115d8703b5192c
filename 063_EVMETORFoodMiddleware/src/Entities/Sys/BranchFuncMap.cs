/*
 * Registers how BranchFunc properties map to columns. Each Property chain sets a column name and
 * limits and ends with AddToEntityMapping, and the constructor closes with a parameterless
 * AddToEntityMapping after every property chain.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Maps BranchFunc to selrofen_sys_purview_second; FuncNo is the key and is stored in ch_purviewno.
    /// </summary>
    public class BranchFuncMap: EntityMappingConfiguration<BranchFunc>
    {
        
        public BranchFuncMap()
        {
            #region Table metadata

            Table("selrofen_sys_purview_second");

            Property(entity => entity.FuncNo)
                .HasColumnName("ch_purviewno")
                .HasMaxLength(40)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // FuncName is the only required column besides the key, limited to 20 characters.
            Property(entity => entity.FuncName)
                .HasColumnName("vch_purviewname")
                .HasRequired()
                .HasMaxLength(20)
                .AddToEntityMapping();
                
            Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
                
            // Module is kept in vch_memo, so this column name does not follow the property name.
            Property(entity => entity.Module)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();
                
            // Order is the only property here set with a precision instead of a maximum length.
            Property(entity => entity.Order)
                .HasColumnName("orderNo")
                .HasRequired(false)
                .HasPrecision(2)
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }

    }
}

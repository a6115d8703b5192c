/*
 * Binds ProviderType to t_st_provider_type, keyed by the three-character Typeno with a required
 * Typename of up to 64 characters, then ends with a parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class ProviderTypeMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.ProviderType>
    {
        public ProviderTypeMap()
        {
            this.Table("t_st_provider_type");
            this.Property(entity => entity.Typeno).HasColumnName("vch_typeno").HasMaxLength(3).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired().HasMaxLength(64).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}

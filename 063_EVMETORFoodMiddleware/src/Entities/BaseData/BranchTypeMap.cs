/*
 * Binds BranchType to t_hq_branch_type, with TypeNo as the 2-character key column ch_typeno and
 * TypeName as the required vch_typename of up to 20 characters; each property is registered before
 * the configuration's own final call.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;
using System.Dynamic;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    public class BranchTypeMap: EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<BranchType>
    {
        public BranchTypeMap()
        {
            this.Table("t_hq_branch_type");
            this.Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey()
                .AddToEntityMapping();
            this.Property(entity => entity.TypeName).HasColumnName("vch_typename").HasRequired(true).HasMaxLength(20)
                .AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}

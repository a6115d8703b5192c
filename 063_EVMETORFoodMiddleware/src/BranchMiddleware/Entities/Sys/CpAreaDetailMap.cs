/*
 * Maps the CpAreaDetail entity onto table selrofen_cp_area_detail, keyed on int_areaid, with two
 * optional columns. Each property chain ends in AddToEntityMapping, and one more call without a
 * property follows at the end.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    public class CpAreaDetailMap : EntityMappingConfiguration<CpAreaDetail>
    {
        public CpAreaDetailMap()
        {
            this.Table("selrofen_cp_area_detail");
            //CpAreaDetail 
            this.Property(entity => entity.IntAreaid).HasColumnName("int_areaid").HasPrimaryKey().AddToEntityMapping();
            // Column ch_areano holds at most two characters and may be null.
            this.Property(entity => entity.AreaNo).HasColumnName("ch_areano").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").IsRequired(false).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}

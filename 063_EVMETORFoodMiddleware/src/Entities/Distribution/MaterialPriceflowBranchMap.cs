/*
 * Maps MaterialPriceflowBranch onto t_material_priceflow_branch. SheetNo and BranchNo both call
 * HasPrimaryKey, which forms a two-part key, and Trans and Flag are required one-character
 * columns.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public  class MaterialPriceflowBranchMap : EntityMappingConfiguration<MaterialPriceflowBranch>
    {
        public MaterialPriceflowBranchMap()
        {
            this.Table("t_material_priceflow_branch");

            // The 12- and 4-character widths match ch_sheetno and ch_branchno in ChainMasterMap.
            this.Property<MaterialPriceflowBranch>(r => r.SheetNo, "ch_sheetno", mapping => { mapping.HasPrimaryKey().HasMaxLength(12); });
            this.Property<MaterialPriceflowBranch>(r => r.BranchNo, "ch_branchno", mapping => { mapping.HasPrimaryKey().HasMaxLength(4); });
            this.Property<MaterialPriceflowBranch>(r => r.Trans, "ch_trans", mapping => { mapping.HasRequired().HasMaxLength(1); });
            this.Property<MaterialPriceflowBranch>(r => r.Flag, "ch_flag", mapping => { mapping.HasRequired().HasMaxLength(1); });

            this.AddToEntityMapping();
        }
    }
}

/*
 * Maps MaterialPriceflowDetail onto t_material_priceflow_detail with a two-part key of sheet and
 * material number. The four price columns are required, and Spec and Memo are optional. The call
 * order differs from the entity's property order, which is fine because each call names its
 * property by lambda.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public  class MaterialPriceflowDetailMap : EntityMappingConfiguration<MaterialPriceflowDetail>
    {
        public MaterialPriceflowDetailMap()
        {
            this.Table("t_material_priceflow_detail");

            this.Property<MaterialPriceflowDetail>(r => r.SheetNo, "ch_sheetno", mapping => { mapping.HasPrimaryKey().HasMaxLength(12); });
            // The column is named ch_matrialno, not the ch_materialno used in ChainDetailMap; both
            // are 7 characters.
            this.Property<MaterialPriceflowDetail>(r => r.MaterialNo, "ch_matrialno", mapping => { mapping.HasPrimaryKey().HasMaxLength(7); });
            this.Property<MaterialPriceflowDetail>(r => r.Spec, "vch_spec", mapping => { mapping.HasRequired(false).HasMaxLength(20); });
            // Old and new price column names start with a capital N and take length 9.
            this.Property<MaterialPriceflowDetail>(r => r.OldPrice, "Num_old_price", mapping => { mapping.HasRequired().HasMaxLength(9); });
            this.Property<MaterialPriceflowDetail>(r => r.NewPrice, "Num_new_price", mapping => { mapping.HasRequired().HasMaxLength(9); });
            this.Property<MaterialPriceflowDetail>(r => r.Memo, "vch_memo", mapping => { mapping.HasRequired(false).HasMaxLength(50); });
            // MaxPrice2 and MinPrice2 map to max_price and min_price with length 14, wider than
            // the 9 used for OldPrice and NewPrice.
            this.Property<MaterialPriceflowDetail>(r => r.MaxPrice2, "max_price", mapping => { mapping.HasRequired().HasMaxLength(14); });
            this.Property<MaterialPriceflowDetail>(r => r.MinPrice2, "min_price", mapping => { mapping.HasRequired().HasMaxLength(14); });

            this.AddToEntityMapping();
        }
    }
}

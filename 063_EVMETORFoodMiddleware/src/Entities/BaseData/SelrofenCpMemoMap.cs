/*
 * Binds the Memo entity to selrofen_cp_memo, with the 4-character ch_no as the key and ch_typeno
 * sharing its name and 2-character length with the key MemoTypeMap uses. Each chain here calls
 * HasMaxLength before HasColumnName, the reverse of the order in the other maps.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps Memo to selrofen_cp_memo. The class name does not follow the entity's name.
    /// </summary>
    public class SelrofenCpMemoMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<Food.Middleware.Entities.BaseData.Memo>
    {
        public SelrofenCpMemoMap()
        {
            this.Table("selrofen_cp_memo");
            this.Property(entity => entity.No).HasMaxLength(4).HasColumnName("ch_no").HasPrimaryKey().AddToEntityMapping();
            // Printmemo and Qtyflag call HasRequired with no argument; every other non-key column
            // here passes false.
            this.Property(entity => entity.Printmemo).HasMaxLength(40).HasColumnName("vch_print_memo").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Typeno).HasMaxLength(2).HasColumnName("ch_typeno").HasRequired(false).AddToEntityMapping();
            // Price is a nullable decimal in Memo, so the optional num_price may stay empty.
            this.Property(entity => entity.Price).HasMaxLength(9).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Spell).HasMaxLength(4).HasColumnName("vch_spell").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Qtyflag).HasMaxLength(1).HasColumnName("ch_qtyflag").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Py).HasMaxLength(15).HasColumnName("vch_py").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.StopFlag).HasMaxLength(1).HasColumnName("ch_stopflag").HasRequired(false).AddToEntityMapping();
            // RecipeCode uses the mixed-case column ch_recipeCode with up to 32 characters, and
            // IsDefault below maps to ch_default with 2.
            this.Property(entity => entity.RecipeCode).HasMaxLength(32).HasColumnName("ch_recipeCode").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.IsDefault).HasMaxLength(2).HasColumnName("ch_default").HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}

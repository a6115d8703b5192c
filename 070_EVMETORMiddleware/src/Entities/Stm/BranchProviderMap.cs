/*
 * Binds every BranchProvider property to a column of selrofen_branch_provider and gives each
 * column a key flag, a required flag and a maximum length. Each property chain ends in
 * AddToEntityMapping. The constructor closes with the base AddToEntityMapping call once all eleven
 * properties are registered.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
   /// <summary>
   /// Maps BranchProvider onto selrofen_branch_provider.
   /// </summary>
   public class BranchProviderMap : EntityMappingConfiguration<BranchProvider>
   {
       public BranchProviderMap()
       {
           Table("selrofen_branch_provider");
           // ProviderNo alone is the key, at most 4 characters, so two rows with the same provider
           // number clash even when their branch numbers differ.
           Property(entity => entity.ProviderNo).HasColumnName("providerNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
           Property(entity => entity.BranchNo).HasColumnName("branchNo").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
           // ShortName (20 characters) and ProviderName (40 characters) are the only required
           // non-key columns, and every other column is optional.
           Property(entity => entity.ShortName).HasColumnName("ShortName").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
           Property(entity => entity.ProviderName).HasColumnName("Providername").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.LinkMan).HasColumnName("linkMan").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
           Property(entity => entity.Tel).HasColumnName("tel").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.Fax).HasColumnName("fax").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
           Property(entity => entity.Address).HasColumnName("address").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.PostCode).HasColumnName("postcode").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
           Property(entity => entity.RecordDate).HasColumnName("recorddate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
           Property(entity => entity.Memo).HasColumnName("memo").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
           base.AddToEntityMapping();
      }
   }
}

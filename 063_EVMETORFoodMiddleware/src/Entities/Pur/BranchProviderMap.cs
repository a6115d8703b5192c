/*
 * Describes how BranchProvider objects correspond to columns of the selrofen_branch_provider
 * table. Each property gets one fluent chain that sets its column name, key membership, whether it
 * is required and its maximum length, and each chain ends in AddToEntityMapping. The constructor's
 * closing AddToEntityMapping on the configuration itself comes after all the property chains.
 * Column names do not follow the property names' casing; for example, ProviderName maps to
 * Providername.
 */
namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 批量引入主站供应商
    /// </summary>  
    public class BranchProviderMap : EntityMappingConfiguration<BranchProvider>
    {
        /// <summary>
        /// Maps suppliers imported per site to selrofen_branch_provider. The key is provider plus
        /// branch, so one supplier has one row per branch.
        /// </summary>
        public BranchProviderMap()
        {
            this
                .Table("selrofen_branch_provider");

            // ProviderNo holds at most 4 characters, the same length used for supplier numbers in
            // the purchase price, stock order and voucher mappings, so a number that fits here
            // fits there.
            this.Property(entity => entity.ProviderNo)
                .HasColumnName("providerNo")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.BranchNo)
                .HasColumnName("branchNo")
                .HasPrimaryKey()
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // ShortName and ProviderName are the only non-key columns marked required; every other
            // column passes false to HasRequired.
            this.Property(entity => entity.ShortName)
                .HasColumnName("ShortName")
                .HasRequired()
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.ProviderName)
                .HasColumnName("Providername")
                .HasRequired()
                .HasMaxLength(40)
                .AddToEntityMapping();

            this.Property(entity => entity.LinkMan)
                .HasColumnName("linkMan")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.Tel)
                .HasColumnName("tel")
                .HasRequired(false)
                .HasMaxLength(30)
                .AddToEntityMapping();

            this.Property(entity => entity.Fax)
                .HasColumnName("fax")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();

            this.Property(entity => entity.Address)
                .HasColumnName("address")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();

            this.Property(entity => entity.PostCode)
                .HasColumnName("postcode")
                .HasRequired(false)
                .HasMaxLength(10)
                .AddToEntityMapping();

            // RecordDate is a nullable DateTime in the entity, and HasRequired(false) lets the
            // column stay empty when it is null.
            this.Property(entity => entity.RecordDate)
                .HasColumnName("recorddate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            this.Property(entity => entity.Memo)
                .HasColumnName("memo")
                .HasRequired(false)
                .HasMaxLength(255)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }


}

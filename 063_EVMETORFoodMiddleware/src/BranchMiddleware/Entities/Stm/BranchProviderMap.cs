namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    using EVMETOR.Food.Branch.Core.Data.Mapping;

    /// <summary>
    /// Represents a store provider mapping configuration.
    /// </summary>
    public class BranchProviderMap : EntityMappingConfiguration<BranchProvider>
    {
        /// <summary>
        /// Initializes a new instance of the BranchProviderMap class.
        /// </summary>
        public BranchProviderMap()
        {
            // Binds BranchProvider to selrofen_branch_provider, with ProviderNo as the only primary
            // key, so a supplier code of at most 4 characters must be unique in this table across
            // all branches. BranchNo is required but is not part of the key. ShortName and
            // ProviderName accept blank values, while LinkMan, Tel, Fax, Address, PostCode,
            // RecordDate and Memo are required. RecordDate is a nullable DateTime on the entity
            // but is mapped as required with a length of 8. Column names here differ in case from
            // the property names, for example Providername, and must match the schema as written.
            this.Table("selrofen_branch_provider");

            //商家編號
            this.Property(entity => entity.ProviderNo)
                .HasColumnName("providerNo")
                .HasMaxLength(4)
                .HasPrimaryKey();

            //機構代碼 
            this.Property(entity => entity.BranchNo)
                .HasColumnName("branchNo")
                .HasMaxLength(4)
                .IsRequired();

            //簡稱
            this.Property(entity => entity.ShortName)
                .HasColumnName("ShortName")
                .HasMaxLength(20)
                .IsRequired(allowBlank: true);

            //商家名稱
            this.Property(entity => entity.ProviderName)
                .HasColumnName("Providername")
                .HasMaxLength(40)
                .IsRequired(allowBlank: true);

            //聯絡人
            this.Property(entity => entity.LinkMan)
                .HasColumnName("linkMan")
                .HasMaxLength(20)
                .IsRequired();

            //電話
            this.Property(entity => entity.Tel)
                .HasColumnName("tel")
                .HasMaxLength(30)
                .IsRequired();

            //傳真
            this.Property(entity => entity.Fax)
                .HasColumnName("fax")
                .HasMaxLength(15)
                .IsRequired();

            //地址
            this.Property(entity => entity.Address)
                .HasColumnName("address")
                .HasMaxLength(40)
                .IsRequired();

            //郵編
            this.Property(entity => entity.PostCode)
                .HasColumnName("postcode")
                .HasMaxLength(10)
                .IsRequired();

            //錄入日
            this.Property(entity => entity.RecordDate)
                .HasColumnName("recorddate")
                .HasMaxLength(8)
                .IsRequired();

            //備註
            this.Property(entity => entity.Memo)
                .HasColumnName("memo")
                .HasMaxLength(255)
                .IsRequired();
        }
    }
}

/*
 * Maps the VipMemberSale entity onto table t_m_member_sale with two columns: No becomes the
 * primary key column vch_no, and Sale becomes vch_sale, which is required and at most 20
 * characters long.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    public class VipMemberSaleMap : EntityMappingConfiguration<VipMemberSale>
    {
        public VipMemberSaleMap()
        {
            this.Table("t_m_member_sale");

            this.Property(entity => entity.No)
                .HasColumnName("vch_no")
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.Sale)
                .HasColumnName("vch_sale")
                .HasRequired(true)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}

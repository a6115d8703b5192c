/*
 * Declares a serializable entity that pairs a member number with an offer number and an optional
 * sale time, and maps it onto table t_m_member_sale_set. Both string properties are marked as
 * primary key, so a row is identified by the member number and offer number together. dt_Sale is
 * the only column allowed to be empty.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// 优惠加减价会员登记
    /// </summary> 
    [Serializable]
    public  class VipMemberSaleSet : BaseEntity
    {
        /// <summary>
        /// 会员号
        /// </summary> 
        public virtual string vch_memberno { get; set; }

        /// <summary>
        /// 优惠单号
        /// </summary> 
        public virtual string vch_no { get; set; }

        /// <summary>
        /// 销售时间
        /// </summary> 
        public virtual DateTime? dt_Sale { get; set; }
    }

    /// <summary>
    /// Mapping class for SaleSet entity in the Vip database.
    /// </summary>
    public class VipMemberSaleSetMap : EntityMappingConfiguration<VipMemberSaleSet>
    {
        public VipMemberSaleSetMap()
        {
            this.Table("t_m_member_sale_set");

            this.Property(entity => entity.vch_memberno)
                .HasColumnName("vch_memberno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.vch_no)
                .HasColumnName("vch_no")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // The property dt_Sale maps to the lower-case column dt_sale. As a nullable DateTime
            // marked HasRequired(false), it may be left null.
            this.Property(entity => entity.dt_Sale)
                .HasColumnName("dt_sale")
                .HasRequired(false)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}

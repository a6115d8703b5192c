/*
 * Defines a discount scheme detail row of t_m_member_sale, keyed by the scheme number No, and maps
 * it in VipMemberSaleMap with Sale required and at most 20 characters.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员优惠方案明细表(店面)
    /// </summary>
    [Serializable]
    public class VipMemberSale : BaseEntity
    {
        /// <summary>
        /// 优惠方案编号
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// 优惠方案
        /// </summary>
        public virtual string Sale { get; set; }        
    }

    public class VipMemberSaleMap : EntityMappingConfiguration<VipMemberSale>
    {
        public VipMemberSaleMap()
        {
            Table("t_m_member_sale");
            
            // No is the only key and, unlike Sale, sets no maximum length here.
            Property(entity => entity.No).HasColumnName("vch_no").HasPrimaryKey();
            Property(entity => entity.Sale).HasColumnName("vch_sale").HasRequired().HasMaxLength(20);

            AddToEntityMapping();
        }
    }
}

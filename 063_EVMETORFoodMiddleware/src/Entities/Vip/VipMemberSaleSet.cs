/*
 * Defines which discount schemes are set for a member card, in t_m_member_sale_set, and maps it in
 * VipMemberSaleSetMap.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员优惠方案设置(店面)
    /// </summary>
    [Serializable]
    public class VipMemberSaleSet : BaseEntity
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }

        /// <summary>
        /// 优惠方案编号
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// 待取起始日期
        /// </summary>
        public virtual DateTime? SaleDate { get; set; }

    }

    public class VipMemberSaleSetMap : EntityMappingConfiguration<VipMemberSaleSet>
    {
        public VipMemberSaleSetMap()
        {

            Table("t_m_member_sale_set");

            // MemberNo and No form a composite key, so one card can hold several schemes but each
            // scheme at most once. No uses the same column name, vch_no, as the key of
            // VipMemberSaleMap.
            Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasPrimaryKey();
            Property(entity => entity.No).HasColumnName("vch_no").HasPrimaryKey();
            Property(entity => entity.SaleDate).HasColumnName("dt_sale").HasRequired(false);
            AddToEntityMapping();
        }
    }
}

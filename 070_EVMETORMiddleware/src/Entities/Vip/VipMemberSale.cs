/*
 * Maps VipMemberSale, a number paired with a sale text, onto table t_m_member_sale. The number is
 * the key, and the sale text is required and capped at 20 characters.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip {
    /// <summary>
    /// 自定义会员销售模式
    /// </summary>
    [Serializable]
    public class VipMemberSale : BaseEntity {
 
        public virtual string No { get; set; }

        public virtual string Sale { get; set; }

    }
    public class VipMemberSaleMap : EntityMappingConfiguration<VipMemberSale> {
        public VipMemberSaleMap() {
            this.Table("t_m_member_sale");
            // The key gets no HasMaxLength, and VipMemberSaleSet uses a column of the same name,
            // vch_no.
            this.Property(entity => entity.No).HasColumnName(@"vch_no").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Sale).HasColumnName(@"vch_sale").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
    
}

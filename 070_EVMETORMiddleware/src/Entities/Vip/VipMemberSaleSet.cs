/*
 * Pairs a member number with a vch_no value and an optional sale date, and maps the pair onto
 * table t_m_member_sale_set. Two HasPrimaryKey calls make the member number and vch_no together a
 * composite key.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip {
    /// <summary>
    /// 自定义会员销售方式
    /// </summary>
    [Serializable]
    public class VipMemberSaleSet : BaseEntity {
 
        /// <summary>
        /// Property names repeat the column names as written, rather than the PascalCase used by
        /// the other entities.
        /// </summary>
        public virtual string vch_memberno { get; set; }

        public virtual string vch_no { get; set; }

        public virtual DateTime? dt_Sale { get; set; }

    }
    public class VipMemberSaleSetMap : EntityMappingConfiguration<VipMemberSaleSet> {
        public VipMemberSaleSetMap() {
            this.Table("t_m_member_sale_set");
            this.Property(entity => entity.vch_memberno).HasColumnName(@"vch_memberno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.vch_no).HasColumnName(@"vch_no").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.dt_Sale).HasColumnName(@"dt_sale").HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}

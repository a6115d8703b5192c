/*
 * Defines an extra-information row for a member card, stored in t_hq_m_member_other, and maps it
 * in VipMemberOtherMap. Flowid is a database-generated key and Memberno is not part of it, so one
 * card number can have many rows, each pairing an Item with an optional Memo.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{    
    /// <summary>
    /// 会员附加信息
    /// </summary>
    [Serializable]
    public class VipMemberOther : BaseEntity
    {
        /// <summary>
        /// 流水ID
        /// </summary>
        public virtual int Flowid { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 营运日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }
    }
    public class VipMemberOtherMap : EntityMappingConfiguration<VipMemberOther>
    {
        public VipMemberOtherMap()
        {

            Table("t_hq_m_member_other");

            // Flowid is an int here, while the gift key in PointDishMap is a long; identity means
            // the database assigns it on insert.
            Property(entity => entity.Flowid).HasColumnName("int_flowID").HasIdentity().HasMaxLength(4).HasPrimaryKey();
            Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired().HasMaxLength(20);
            Property(entity => entity.Item).HasColumnName("vch_item").HasRequired().HasMaxLength(20);
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50);
            // The column name is written vch_operID, unlike vch_operid in MemberTypeDepositMap;
            // keep the spelling as given when editing.
            Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6);
            // Operdate and Lastupdatetime are nullable DateTime values mapped as optional columns,
            // so either can be left null.
            Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).HasMaxLength(8);
            AddToEntityMapping();
        }
    }
}

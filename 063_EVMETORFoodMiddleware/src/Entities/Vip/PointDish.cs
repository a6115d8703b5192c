/*
 * Defines a point-exchange gift row of t_m_point_dish and maps it in PointDishMap. FlowID is a
 * database-generated key, Giftno and Giftname are required, and Point, Dishflag and Spec may be
 * null.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{    
    /// <summary>
    /// 积分菜肴(店面)
    /// </summary>
    [Serializable]
    public class PointDish : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 礼品编号
        /// </summary>
        public virtual string Giftno { get; set; }

        /// <summary>
        /// 礼品名称
        /// </summary>
        public virtual string Giftname { get; set; }        

        /// <summary>
        /// 积分(兑换所需积分)
        /// </summary>
        public virtual decimal? Point { get; set; }

        /// <summary>
        /// 操作标志（1 增 2 改 3删 )
        /// </summary>
        public virtual string Dishflag { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

    }

    public class PointDishMap : EntityMappingConfiguration<PointDish>
    {
        public PointDishMap()
        {
            Table("t_m_point_dish");

            // FlowID is a long and the only key; because it is marked identity, its value comes
            // from the database on insert.
            Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey();
            Property(entity => entity.Giftno).HasColumnName("ch_giftno").HasRequired().HasMaxLength(7);
            Property(entity => entity.Giftname).HasColumnName("vch_giftname").HasRequired().HasMaxLength(30);            
            // Point is a nullable decimal and, unlike the text columns, gets no maximum length.
            Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false);
            // A maximum length of 1 limits Dishflag to one character, so any operation code
            // written to it must be a single character.
            Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(15);
            
            AddToEntityMapping();
        }
    }
}

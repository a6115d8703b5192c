/*
 * Defines the dish category record and how it is stored: DishType carries the category number,
 * name, gift settings, several one-character flags and a point exchange rate, and DishTypeMap
 * binds each of these to a column of selrofen_bt_dish_type with the category number as key. Every
 * flag is a string rather than a bool, and every decimal is nullable to match the optional columns
 * in the map.
 */
using Dapper;
using NPOI.Util;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 菜品大类-selrofen_bt_dish_type-DishType
    /// </summary>
    [Serializable]
    public class DishType : BaseEntity
    {
        /// <summary>
        /// 大类编号
        /// </summary>
        public virtual string ChTypeno { get; set; }
        /// <summary>
        /// 大类名称
        /// </summary>
        public virtual string VchTypename { get; set; }
        /// <summary>
        /// 大类情况
        /// </summary>
        public virtual string ChSeriesno { get; set; }
        /// <summary>
        /// 可否赠送
        /// </summary>
        public virtual string ChGiftflag { get; set; }
        /// <summary>
        /// 赠送单位
        /// </summary>
        public virtual decimal? NumGiftunit { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal? NumGiftamount { get; set; }
        /// <summary>
        /// 厨打标签（1有0无）
        /// </summary>
        public virtual string ChLabelprintFlag { get; set; }
        /// <summary>
        /// 是否走心跳 1否0是
        /// </summary>
        public virtual string ChTokenflag { get; set; }
        /// <summary>
        /// 代金券功能开启
        /// </summary>
        public virtual string ChDZQflag { get; set; }
        /// <summary>
        /// 套餐功能开启
        /// </summary>
        public virtual string ChMPflag { get; set; }
        /// <summary>
        /// 图片名称及路径
        /// </summary>
        public virtual string VchPicname { get; set; }
        /// <summary>
        /// 业务查询菜单排序
        /// </summary>
        public virtual string ChOrder { get; set; }
        /// <summary>
        /// 积分转换比例
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }
        /// <summary>
        /// Forwards to the BaseEntity constructor and sets nothing here, so strings start null and
        /// decimals start without a value.
        /// </summary>
        public DishType() : base() { }
    }
    /// <summary>
    /// Maps DishType onto selrofen_bt_dish_type, with the category number as the primary key.
    /// </summary>
    public class DishTypeMap : EntityMappingConfiguration<DishType>
    {
        /// <summary>
        /// Each line binds one property to its column name, length and required flag, and every
        /// column except the key is optional.
        /// </summary>
        public DishTypeMap()
        {
            // 设置表名
            Map(m => m.Table("selrofen_bt_dish_type"));
            // 添加字段值
            Property(e => e.ChTypeno).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();// 大类编号
            Property(e => e.VchTypename).HasColumnName("vch_typename").HasMaxLength(20).IsRequired(false).AddToEntityMapping();// 大类名称
            Property(e => e.ChSeriesno).HasColumnName("ch_seriesno").HasMaxLength(2).IsRequired(false).AddToEntityMapping();// 大类情况
            Property(e => e.ChGiftflag).HasColumnName("ch_giftflag").HasMaxLength(1).IsRequired(false).AddToEntityMapping();// 可否赠送
            // The two gift amounts are decimals, so they get no length limit.
            Property(e => e.NumGiftunit).HasColumnName("num_giftunit").IsRequired(false).AddToEntityMapping();// 赠送单位
            Property(e => e.NumGiftamount).HasColumnName("num_giftamount").IsRequired(false).AddToEntityMapping();// 赠送数量
            Property(e => e.ChLabelprintFlag).HasColumnName("ch_labelprint_flag").HasMaxLength(1).IsRequired(false).AddToEntityMapping();// 厨打标签（1有0无）
            Property(e => e.ChTokenflag).HasColumnName("ch_tokenflag").HasMaxLength(1).IsRequired(false).AddToEntityMapping();// 是否走心跳 1否0是
            Property(e => e.VchPicname).HasColumnName("vch_picname").HasMaxLength(128).IsRequired(false).AddToEntityMapping();// 图片名称及路径
            Property(e => e.ChOrder).HasColumnName("ch_order").HasMaxLength(2).IsRequired(false).AddToEntityMapping();// 业务查询菜单排序
            // The column name is camel case, unlike the snake case names around it, and must be
            // spelled exactly so; its length of nine is set on a decimal property.
            Property(e => e.PointExchangeRate).HasColumnName("pointExchangeRate").HasMaxLength(9).IsRequired(false).AddToEntityMapping();// 积分转换比例
            // The two feature flags are declared before VchPicname on the entity but mapped last,
            // and both are one-character strings like the other flags.
            Property(e => e.ChDZQflag).HasColumnName("ch_dzqflag").HasMaxLength(1).IsRequired(false).AddToEntityMapping();// 代金券功能开启
            Property(e => e.ChMPflag).HasColumnName("ch_mpflag").HasMaxLength(1).IsRequired(false).AddToEntityMapping();// 套餐功能开启
            // Comes after every property line, so new columns belong above it.
            AddToEntityMapping();
        }
    }
}

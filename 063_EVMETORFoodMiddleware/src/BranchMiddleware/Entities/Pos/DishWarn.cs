/*
 * Defines the DishWarn entity and DishWarnMap, which binds it to table selrofen_u_dish_warn. The
 * entity records a warning quantity and a sold quantity for a dish and spec, along with who
 * created the row, when it ends, its state and who cancelled it and when. The map's constructor
 * names the table, configures an identity key and then each column in turn, and closes with
 * AddToEntityMapping.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Every property is virtual and maps to one column in DishWarnMap; the nullable types let the
    /// cancel date, the awoke flag and the update time hold no value.
    /// </summary>
    [Serializable]
    public class DishWarn : BaseEntity
    {
        ///<summary>
        ///流水号
        ///</summary>
        public virtual long IntFlowID { get; set; }

        /// <summary>
        /// Dish code; the map requires it and limits it to 7 characters.
        /// </summary>
        public virtual string ChDishno { get; set; }

        ///<summary>
        ///规格名称
        ///</summary> 
        public virtual string VchSpec { get; set; }

        ///<summary>
        ///警戒数量
        ///</summary> 
        public virtual decimal NumWarn { get; set; }

        ///<summary>
        ///已售数量
        ///</summary> 
        public virtual decimal NumSale { get; set; }

        ///<summary>
        ///建立人
        ///</summary> 
        public virtual string VchOperID { get; set; }

        ///<summary>
        ///建立日期
        ///</summary> 
        public virtual DateTime DtOperdate { get; set; }

        ///<summary>
        ///结束日期
        ///</summary> 
        public virtual DateTime DtEnd { get; set; }

        ///<summary>
        ///状态:1有效，0无效
        ///</summary> 
        public virtual string ChState { get; set; }

        ///<summary>
        ///作废人
        ///</summary> 
        public virtual string VchCancel { get; set; }

        ///<summary>
        ///作废日期
        ///</summary> 
        public virtual Nullable<DateTime> DtCancel { get; set; }

        ///<summary>
        ///类型:F=按菜品数量警告  M=菜品即将估清
        ///</summary> 
        public virtual string ChTypeflag { get; set; }

        ///<summary>
        ///备注
        ///</summary> 
        public virtual string VchMemo { get; set; }

        ///<summary>
        ///是否已窗提醒（0：是 1：否）
        ///</summary> 
        public virtual Nullable<int> NumAwoke { get; set; }

        public virtual Nullable<DateTime> DtUpdate { get; set; }

    }

    /// <summary>
    /// Maps DishWarn onto table selrofen_u_dish_warn with an identity flow id.
    /// </summary>
    public class DishWarnMap : EVMETOR.Food.Branch.Core.Data.Mapping.EntityMappingConfiguration<DishWarn>
    {
        /// <summary>
        /// Configures the table, the key and every property of DishWarn in declaration order before
        /// the closing AddToEntityMapping.
        /// </summary>
        public DishWarnMap()
        {
            this.Table("selrofen_u_dish_warn");

            // Identity primary key, configured the same way as FlowID in DishSpecialMap.
            this.Property(entity => entity.IntFlowID)
                .HasColumnName("int_flowID")
                .HasPrimaryKey(Id => Id.HasIdentity())
                .AddToEntityMapping();

            this.Property(entity => entity.ChDishno)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .IsRequired()
                .AddToEntityMapping();

            this.Property(entity => entity.VchSpec)
                .HasColumnName("vch_spec")
                .HasMaxLength(20)
                .AddToEntityMapping();

            // The warning and sold quantities are decimals with no length or required setting.
            this.Property(entity => entity.NumWarn)
                .HasColumnName("num_warn")
                .AddToEntityMapping();

            this.Property(entity => entity.NumSale)
                .HasColumnName("num_sale")
                .AddToEntityMapping();

            // The operator and canceller ids are limited to 6 characters, the same limit as the
            // operator columns in the promotion map.
            this.Property(entity => entity.VchOperID)
                .HasColumnName("vch_operID")
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.DtOperdate)
                .HasColumnName("dt_operdate")
                .HasMaxLength(8)
                .IsRequired()
                .AddToEntityMapping();

            this.Property(entity => entity.DtEnd)
                .HasColumnName("dt_end")
                .HasMaxLength(8)
                .AddToEntityMapping();

            // ChState and ChTypeflag are single characters; the entity summaries give 1 or 0 for
            // state and F or M for the type.
            this.Property(entity => entity.ChState)
                .HasColumnName("ch_state")
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.VchCancel)
                .HasColumnName("vch_cancel")
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.DtCancel)
                .HasColumnName("dt_cancel")
                .HasMaxLength(8)
                .AddToEntityMapping();

            this.Property(entity => entity.ChTypeflag)
                .HasColumnName("ch_typeflag")
                .HasMaxLength(1)
                .AddToEntityMapping();

            // The memo allows up to 200 characters, the longest text column in this map.
            this.Property(entity => entity.VchMemo)
                .HasColumnName("vch_memo")
                .HasMaxLength(200)
                .AddToEntityMapping();

            // NumAwoke is a nullable int with no extra settings; its summary gives 0 for reminded
            // and 1 for not reminded.
            this.Property(entity => entity.NumAwoke)
                .HasColumnName("num_awoke")
                .AddToEntityMapping();

            this.Property(entity => entity.DtUpdate)
                .HasColumnName("dt_update")
                .HasMaxLength(8)
                .IsRequired()
                .AddToEntityMapping();

            // Called after the last property chain, matching how the other maps end.
            this.AddToEntityMapping();
        }
    }
}

/*
 * Declares one line of a dish price adjustment sheet, stored in t_dish_priceflow_detail, holding
 * the old and new selling price, member price and portion cost for one dish and spec. Lines are
 * keyed by sheet number plus Id. The sheet number uses the same 12-character ch_sheetno column as
 * the master and branch tables, so a sheet's header, target stores and lines share one value. The
 * map's constructor chains one Property call per field and closes with AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 菜价调整单-明细信息表
    /// </summary>
    [Serializable]
    public class DishPriceFlowDetail : BaseEntity
    {
        #region Entity Properties
        /// <summary>
        /// 调价单号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 自动增量列
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 规格描述
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 规格原销售价
        /// </summary>
        public virtual decimal OldPrice1 { get; set; }
        /// <summary>
        /// 规格新销售价
        /// </summary>
        public virtual decimal NewPrice1 { get; set; }
        /// <summary>
        /// 规格原会员价
        /// </summary>
        public virtual decimal Old_M_Price1 { get; set; }
        /// <summary>
        /// 规格新会员价
        /// </summary>
        public virtual decimal New_M_Price1 { get; set; }
        /// <summary>
        /// 门店处理标志
        /// </summary>
        public virtual string Trans { get; set; }
        /// <summary>
        /// 规格原出份成本
        /// </summary>
        public virtual decimal OldOutPrice1 { get; set; }
        /// <summary>
        /// 规格新出份成本
        /// </summary>
        public virtual decimal NewOutPrice1 { get; set; }
        #endregion
    }

    public class DishPriceflowDetailMap : EntityMappingConfiguration<DishPriceFlowDetail>
    {
        public DishPriceflowDetailMap()
        {
            Table("t_dish_priceflow_detail");
            Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Id is part of the key with no HasIdentity call, unlike the Id column in
            // DishPriceFlowBranch, so this mapping does not mark line numbers as generated.
            Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // DishNo is required and seven characters wide, while Spec is optional, so a line can
            // name a dish without a spec.
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired().HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // The six price columns come in old/new pairs and are all required, non-nullable
            // decimals, so a line always records both sides. For example, a selling price change
            // from 20 to 22 keeps OldPrice1 at 20 and NewPrice1 at 22, while the member price and
            // cost pairs must still be filled even if unchanged.
            Property(entity => entity.OldPrice1).HasColumnName("num_old_price1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.NewPrice1).HasColumnName("num_new_price1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Old_M_Price1).HasColumnName("num_old_m_price1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.New_M_Price1).HasColumnName("num_new_m_price1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            // Trans and Spec are the only optional columns in this map.
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.OldOutPrice1).HasColumnName("num_old_outprice1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.NewOutPrice1).HasColumnName("num_new_outprice1").HasRequired().HasMaxLength(9).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}

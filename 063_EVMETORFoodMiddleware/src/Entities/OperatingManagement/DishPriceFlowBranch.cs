/*
 * Declares which stores a dish price adjustment sheet applies to, stored in
 * t_dish_priceflow_branch, with the sheet number and store code as a two-column key. The map's
 * constructor names the table, chains one Property call per field and ends with
 * AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 菜价调整单-门店信息表
    /// </summary>
    [Serializable]
    public class DishPriceFlowBranch : BaseEntity
    {
        #region Entity Properties
        /// <summary>
        /// 调价单号
        /// </summary>

        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>

        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 门店处理标志
        /// </summary>
        public virtual string Trans { get; set; }

        /// <summary>
        /// 自增长列
        /// </summary>
        public virtual int Id { get; set; }
        #endregion
    }

    public class DishPriceflowBranchMap : EntityMappingConfiguration<DishPriceFlowBranch>
    {
        public DishPriceflowBranchMap()
        {
            Table("t_dish_priceflow_branch");
            Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Trans is an optional one-character flag per store, with the same column name and
            // width that DishPriceFlowDetail uses for each line.
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Id is outside the key and is the only property in every map here marked with
            // HasIdentity; the key stays sheet number plus store.
            Property(entity => entity.Id).HasColumnName("Id").HasRequired().HasIdentity().HasMaxLength(4).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}

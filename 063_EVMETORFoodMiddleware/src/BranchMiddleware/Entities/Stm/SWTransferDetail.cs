/*
 * Declares the detail row of a transfer sheet and maps it to table SubWarehouseTransefer_detail.
 * Each row holds one material with a quantity in num and its stock unit.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>小类转移
    /// SubWarehouseTransefer_detail
    /// </summary>
    [Serializable]
    public class SWTransferDetail : BaseEntity
    {
        /// <summary>
        ///转移单号
        ///</summary>
        public virtual string sheetNO
        { get; set; }
        /// <summary>
        ///商品编号
        ///</summary>
        public virtual string vch_materialNO
        { get; set; }
        /// <summary>
        ///转出小类转出库存+转出数量
        ///</summary>
        public virtual decimal num
        { get; set; }
        /// <summary>
        ///库存单位
        ///</summary>
        public virtual string StockUnit
        { get; set; }
    }

    /// <summary> 小类转移 SubWarehouseTransefer_detail 实体类对应的列名属性 </summary>
    public class SWTransferDetailMap : EntityMappingConfiguration<SWTransferDetail>
    {
        /// <summary> 初始化 </summary>
        public SWTransferDetailMap()
            : base()
        {
            this.Table("SubWarehouseTransefer_detail");

            // sheetNO is the only property marked as key here and is limited to 15 characters, the
            // same width the master map uses for its sheetNO.
            this.Property(entity => entity.sheetNO).HasColumnName("sheetNO").HasMaxLength(15).HasPrimaryKey().AddToEntityMapping();//sheetNO
            this.Property(entity => entity.vch_materialNO).HasColumnName("vch_materialNO").HasMaxLength(6).AddToEntityMapping();//vch_materialNO
            // num and StockUnit set no length limit and no required flag. num is a non-nullable
            // decimal on the entity, so a row whose num was never set carries 0.
            this.Property(entity => entity.num).HasColumnName("num").AddToEntityMapping();//num
            this.Property(entity => entity.StockUnit).HasColumnName("stockUnit").AddToEntityMapping();//stockUnit
        }
    }
}

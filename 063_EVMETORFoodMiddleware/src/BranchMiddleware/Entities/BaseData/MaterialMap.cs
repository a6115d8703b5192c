/*
 * Declares how the Material entity is stored in the table t_stbr_material. The constructor runs
 * one fluent chain per property, and each chain names the column, sets an optional length limit,
 * says whether a value is required or forms the key, and ends with AddToEntityMapping. One more
 * bare AddToEntityMapping call follows the last chain. All of this runs in the constructor, so
 * creating a MaterialMap instance is what builds the mapping. The Branch alias points at the core
 * data namespace that supplies the EntityMappingConfiguration base.
 */
using Branch = EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;
using System.Web.UI;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;



namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
    ///映射到物料(:Material)的实体。
    ///</summary>
    public class MaterialMap : Branch.Mapping.EntityMappingConfiguration<Material>
    {
        /// <summary>
        /// Names the table before any property chain and ends with the bare AddToEntityMapping, so
        /// a new property chain belongs between the BranchProcessable chain and that closing call.
        /// </summary>
        public MaterialMap()
        {
            // This is the single table for Material, and every column name below belongs to it.
            Table("t_stbr_material");

            // 主键

            this.Property<string>(entity => entity.MaterialNo).
                HasColumnName("ch_materialno").
                HasMaxLength(7).HasPrimaryKey().
                AddToEntityMapping();

            // HasRequired(false) marks the column optional, so a null Subno is allowed, while a
            // set value is limited to 20 characters.
            this.Property<string>(entity => entity.Subno).
                HasColumnName("vch_subno").
                HasMaxLength(20).HasRequired(false).
                AddToEntityMapping();

            // Required, up to 30 characters. Besides the key, only MaterialName, MaterialSeriesNo,
            // MaterialTypeNo, MaterialUnitNo, Ygyh and BranchProcessable are marked required in
            // this map.
            this.Property<string>(entity => entity.MaterialName).
                HasColumnName("vch_materialname").
                HasMaxLength(30).HasRequired().
                AddToEntityMapping();

            this.Property<string>(entity => entity.Spell).
                HasColumnName("vch_spell").
                HasMaxLength(15).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.Spec).
                HasColumnName("vch_spec").
                HasMaxLength(100).HasRequired(false).
                AddToEntityMapping();

            // The series code is limited to 2 characters and the type code that follows to 4.
            this.Property<string>(entity => entity.MaterialSeriesNo).
                HasColumnName("ch_material_seriesno").
                HasMaxLength(2).HasRequired().
                AddToEntityMapping();

            this.Property<string>(entity => entity.MaterialTypeNo).
                HasColumnName("ch_material_typeno").
                HasMaxLength(4).HasRequired().
                AddToEntityMapping();

            // The base unit is required, while the stock and sales units that follow are optional.
            // All three share the 3-character limit.
            this.Property<string>(entity => entity.MaterialUnitNo).
                HasColumnName("ch_material_unitno").
                HasMaxLength(3).HasRequired().
                AddToEntityMapping();

            this.Property<string>(entity => entity.MaterialStockUnitNo).
                HasColumnName("ch_material_stock_unitno").
                HasMaxLength(3).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.MaterialSalesUnitNo).
                HasColumnName("ch_material_sales_unitno").
                HasMaxLength(3).HasRequired(false).
                AddToEntityMapping();

            // A decimal? with no length limit, so null is a valid value. MaterialUnitRate, Max,
            // Min, Price, SendRate, MinRate and StockPrice all follow this same pattern.
            this.Property<decimal?>(entity => entity.MaterialUnitRate).
                HasColumnName("num_material_unit_rate").
                HasRequired(false).
                AddToEntityMapping();

            this.Property<decimal?>(entity => entity.Max).
                HasColumnName("num_max").
                HasRequired(false).
                AddToEntityMapping();

            this.Property<decimal?>(entity => entity.Min).
                HasColumnName("num_min").
                HasRequired(false).
                AddToEntityMapping();

            // A one-character flag column. Every one-character column from here through TransFlag
            // is optional except Ygyh.
            this.Property<string>(entity => entity.Store2Flag).
                HasColumnName("ch_store2_flag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.AutoSubtract).
                HasColumnName("ch_auto_subtract").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.Half).
                HasColumnName("ch_half").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.StopFlag).
                HasColumnName("ch_stopflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<decimal?>(entity => entity.Price).
                HasColumnName("num_price").
                HasRequired(false).
                AddToEntityMapping();

            // ProviderNo takes up to 4 characters and is optional.
            this.Property<string>(entity => entity.ProviderNo).
                HasColumnName("ch_providerno").
                HasMaxLength(4).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.DownFlag).
                HasColumnName("ch_downflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.Stock).
                HasColumnName("ch_stock").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.Backnum).
                HasColumnName("ch_backnum").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            // A required one-character column, unlike the optional flags around it, so each
            // Material must carry a value for Ygyh.
            this.Property<string>(entity => entity.Ygyh).
                HasColumnName("ch_ygyh").
                HasMaxLength(1).HasRequired().
                AddToEntityMapping();

            this.Property<string>(entity => entity.PlanFlag).
                HasColumnName("ch_planflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.KiloFlag).
                HasColumnName("ch_kiloflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.TransFlag).
                HasColumnName("ch_transflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            // The property and column names differ here: BranchSelfFlag is stored in
            // ch_stockselfflag, so searching the table by the property name will not find the
            // column.
            this.Property<string>(entity => entity.BranchSelfFlag).
                HasColumnName("ch_stockselfflag").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            // Stored in ch_send_unitno with a limit of 4 characters, one more than the 3 used for
            // MaterialUnitNo, the stock and sales units and MinUnitNo.
            this.Property<string>(entity => entity.DistributionUnitNo).
                HasColumnName("ch_send_unitno").
                HasMaxLength(4).HasRequired(false).
                AddToEntityMapping();

            // Going by column names, SendRate in num_send_rate sits beside ch_send_unitno, just as
            // MinRate in num_min_rate sits beside ch_min_unitno.
            this.Property<decimal?>(entity => entity.SendRate).
                HasColumnName("num_send_rate").
                HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.MinUnitNo).
                HasColumnName("ch_min_unitno").
                HasMaxLength(3).HasRequired(false).
                AddToEntityMapping();

            this.Property<decimal?>(entity => entity.MinRate).
                HasColumnName("num_min_rate").
                HasRequired(false).
                AddToEntityMapping();

            // DeptNo and DefaultDept both allow 2 characters and are both optional.
            this.Property<string>(entity => entity.DeptNo).
                HasColumnName("ch_deptno").
                HasMaxLength(2).HasRequired(false).
                AddToEntityMapping();

            // The column stock_price has no num_ prefix, unlike the other decimal columns, so it
            // must be written exactly as shown.
            this.Property<decimal?>(entity => entity.StockPrice).
                HasColumnName("stock_price").
                HasRequired(false).
                AddToEntityMapping();

            this.Property<string>(entity => entity.DefaultDept).
                HasColumnName("ch_defaultdept").
                HasMaxLength(2).HasRequired(false).
                AddToEntityMapping();

            // A required flag and the last property chain. Its column name keeps the mixed case
            // ch_BranchProcessable.
            this.Property<string>(entity => entity.BranchProcessable).
                HasColumnName("ch_BranchProcessable").
                HasMaxLength(1).HasRequired().
                AddToEntityMapping();

            // 最后把自分添加到映射容器中
            AddToEntityMapping();

        }
    }
}

/*
 * Binds the Material entity to table t_stbr_material with one fluent chain per property. Each
 * chain names the column and its maximum length, says whether it is required and, for MaterialNo
 * only, marks it as the key. Most column names follow ch_, vch_ or num_ prefixes, but a few do
 * not, so names are passed as literal strings and must be copied exactly. Every chain ends in
 * AddToEntityMapping, and the configuration makes its own call only after all of them.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;
using System;
using System.Linq;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    public class MaterialMap : EntityMappingConfiguration<Material>
    {
        public MaterialMap()
        {
            this.Table("t_stbr_material");
            // The key is the 7-character ch_materialno, the only property marked as primary key,
            // so a material's identity rests on this single column.
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey()
                .AddToEntityMapping();
            this.Property(entity => entity.Subno).HasColumnName("vch_subno").HasRequired(false).HasMaxLength(20)
                .AddToEntityMapping();
            // The required columns are MaterialName, MaterialSeriesNo, MaterialTypeNo,
            // MaterialUnitNo, Ygyh and BranchProcessable; every other non-key property passes
            // false.
            this.Property(entity => entity.MaterialName).HasColumnName("vch_materialname").HasRequired(true).HasMaxLength(30)
                .AddToEntityMapping();
            this.Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(15)
                .AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(100)
                .AddToEntityMapping();
            this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_seriesno").HasRequired(true).HasMaxLength(2)
                .AddToEntityMapping();
            this.Property(entity => entity.MaterialTypeNo).HasColumnName("ch_material_typeno").HasRequired(true).HasMaxLength(4)
                .AddToEntityMapping();
            // ch_material_unitno has the same name and 3-character length as the key column in
            // MaterialUnitMap, so a material's base unit code has the same shape as that table's
            // key.
            this.Property(entity => entity.MaterialUnitNo).HasColumnName("ch_material_unitno").HasRequired(true).HasMaxLength(3)
                .AddToEntityMapping();
            // The stock and sales unit columns also take 3 characters like the base unit code, but
            // unlike it they may be left empty.
            this.Property(entity => entity.MaterialStockunitNo).HasColumnName("ch_material_stock_unitno").HasRequired(false).HasMaxLength(3)
                .AddToEntityMapping();
            this.Property(entity => entity.MaterialSalesUnitNo).HasColumnName("ch_material_sales_unitno").HasRequired(false).HasMaxLength(3)
                .AddToEntityMapping();
            // num_material_unit_rate, num_max and num_min pass 9 to HasMaxLength, the same value
            // used by every num_ column here except the two label columns at the end.
            this.Property(entity => entity.MaterialUnitRate).HasColumnName("num_material_unit_rate").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Max).HasColumnName("num_max").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Min).HasColumnName("num_min").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Store2flag).HasColumnName("ch_store2_flag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Autosubtract).HasColumnName("ch_auto_subtract").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Half).HasColumnName("ch_half").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4)
                .AddToEntityMapping();
            this.Property(entity => entity.Downflag).HasColumnName("ch_downflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Stock).HasColumnName("ch_stock").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Backnum).HasColumnName("ch_backnum").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            // Ygyh is one of only two required length-1 columns; the other is BranchProcessable
            // further down.
            this.Property(entity => entity.Ygyh).HasColumnName("ch_ygyh").HasRequired(true).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Planflag).HasColumnName("ch_planflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Kiloflag).HasColumnName("ch_kiloflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Transflag).HasColumnName("ch_transflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Stockselfflag).HasColumnName("ch_stockselfflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            // The send and minimum units each pair a unit code column with a rate column:
            // ch_send_unitno with num_send_rate, and ch_min_unitno with num_min_rate.
            this.Property(entity => entity.Sendunitno).HasColumnName("ch_send_unitno").HasRequired(false).HasMaxLength(4)
                .AddToEntityMapping();
            this.Property(entity => entity.Sendrate).HasColumnName("num_send_rate").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Minunitno).HasColumnName("ch_min_unitno").HasRequired(false).HasMaxLength(3)
                .AddToEntityMapping();
            this.Property(entity => entity.Minrate).HasColumnName("num_min_rate").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2)
                .AddToEntityMapping();
            // stock_price, distribution_price and taxRate drop the prefixes used elsewhere, and
            // DefDeliveryPrice maps to distribution_price, so the property name does not give the
            // column name.
            this.Property(entity => entity.StockPrice).HasColumnName("stock_price").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.DefDeliveryPrice).HasColumnName("distribution_price").HasRequired(false).HasMaxLength(9)
                .AddToEntityMapping();
            this.Property(entity => entity.TaxRate).HasColumnName("taxRate").HasRequired(false).HasMaxLength(9)
              .AddToEntityMapping();
            this.Property(entity => entity.Defaultdept).HasColumnName("ch_defaultdept").HasRequired(false).HasMaxLength(2)
                .AddToEntityMapping();
            // ch_BranchProcessable is required with length 1, while ch_IsValidity below, though a
            // ch_ column, takes up to 10 characters.
            this.Property(entity => entity.BranchProcessable).HasColumnName("ch_BranchProcessable").HasRequired(true).HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.IsValidity).HasColumnName("ch_IsValidity").HasRequired(false).HasMaxLength(10)
              .AddToEntityMapping();
            // ShelfLife and ValidityUnit sit together: num_shelflife takes 9 and vch_validityunit
            // takes a single character.
            this.Property(entity => entity.ShelfLife).HasColumnName("num_shelflife").HasRequired(false).HasMaxLength(9)
              .AddToEntityMapping();
            this.Property(entity => entity.ValidityUnit).HasColumnName("vch_validityunit").HasRequired(false).HasMaxLength(1)
              .AddToEntityMapping();
            // The two label columns make no HasMaxLength call, unlike every other column in this
            // map, and are only marked as not required.
            this.Property(entity => entity.LabelValidValue).HasColumnName("num_labelvalid_value").HasRequired(false)
              .AddToEntityMapping();
            this.Property(entity => entity.LabelValidWarn).HasColumnName("num_labelvalid_warn").HasRequired(false)
              .AddToEntityMapping();
            // Registers the configuration after all property chains above; any new Property chain
            // sits before this line and ends with its own AddToEntityMapping, as the others do.
            this.AddToEntityMapping();
        }
    }
}

/*
 * Binds the properties of Dish to the columns of selrofen_bt_dish in one constructor, which names
 * the table, runs one Property chain per column and then calls AddToEntityMapping for the entity.
 * Each chain sets the column name, whether a value is required and, for text columns, the longest
 * value allowed; numeric and date columns get no length. ch_dishno is the only key, so each dish
 * number is one row. The class sits in a different namespace from the branch maps and uses
 * EVMETOR.Core.Data.Mapping instead of the branch mapping namespace.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps the Dish entity onto selrofen_bt_dish. Each property chain ends with AddToEntityMapping, so
    /// a chain that drops that call leaves its column out of reads and writes.
    /// </summary>
    public class DishMap : EntityMappingConfiguration<Dish>
    {
        public DishMap()
        {
            this.Table("selrofen_bt_dish");

            // ch_dishno gets neither HasRequired nor a length limit, while DishMaterialMap caps
            // its own ch_dishno column at 7 characters.
            this.Property(entity => entity.ChDishno).HasColumnName("ch_dishno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchSubno).HasColumnName("vch_subno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.VchDishname).HasColumnName("vch_dishname").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.VchSpell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.VchEnglish).HasColumnName("vch_english").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            // The length limits here have to match the lengths that the series, unit and material
            // maps use for the same codes. For example, ch_seriesno is 2 characters both here and
            // as the key in selrofen_bt_dish_series.
            this.Property(entity => entity.ChSeriesno).HasColumnName("ch_seriesno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUnitno).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.VchSpec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.NumPrice1).HasColumnName("num_price1").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumMPrice1).HasColumnName("num_m_price1").HasRequired(false).AddToEntityMapping();
            // Each one-character column from ch_stopflag to ch_dishtype is limited with
            // HasMaxLength(1) and is optional.
            this.Property(entity => entity.ChStopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChSuitflag).HasColumnName("ch_suitflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChCurflag).HasColumnName("ch_curflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChDiscount).HasColumnName("ch_discount").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChDownflag).HasColumnName("ch_downflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // vch_explain allows up to 254 characters, the longest limit in this map.
            this.Property(entity => entity.VchExplain).HasColumnName("vch_explain").HasRequired(false).HasMaxLength(254).AddToEntityMapping();
            this.Property(entity => entity.ChHqflag).HasColumnName("ch_hqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChDishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChDishtype).HasColumnName("ch_dishtype").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // NumDishDeduct and IntDishDeduct map two separate columns, num_dish_deduct and
            // int_dish_deduct, and both are optional with no length.
            this.Property(entity => entity.NumDishDeduct).HasColumnName("num_dish_deduct").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.IntDishDeduct).HasColumnName("int_dish_deduct").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DtBuild).HasColumnName("dt_build").HasRequired(false).AddToEntityMapping();
            // ChOften is one of six columns marked HasRequired(true), along with ChHalfflag,
            // ChElectscale, ChDownpoint, ShelfState and UploadWCTFlag. All six are single
            // characters, and every other column except the key is optional.
            this.Property(entity => entity.ChOften).HasColumnName("ch_often").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.NumDishPoint).HasColumnName("num_dish_point").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchDcbCode).HasColumnName("vch_dcb_code").HasRequired(false).HasMaxLength(5).AddToEntityMapping();
            this.Property(entity => entity.ChItemflag).HasColumnName("ch_itemflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The 7-character limit on ch_materialno is the same one DishMaterialMap uses for its
            // ch_materialno column.
            this.Property(entity => entity.ChMaterialno).HasColumnName("ch_materialno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.ChHalfflag).HasColumnName("ch_halfflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.NumOutprice).HasColumnName("num_outprice").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChElectscale).HasColumnName("ch_electscale").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChDownpoint).HasColumnName("ch_downpoint").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ShelfState).HasColumnName("shelf_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // The properties ch_time1 and ch_time2 use their column names as their own names, and
            // neither column has a length limit.
            this.Property(entity => entity.ch_time1).HasColumnName("ch_time1").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ch_time2).HasColumnName("ch_time2").HasRequired(false).AddToEntityMapping();
            // The property UploadWCTFlag is stored in a column spelled ch_UploadWCTFlag, with that
            // mixed case.
            this.Property(entity => entity.UploadWCTFlag).HasColumnName("ch_UploadWCTFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            // Called once, after the last Property chain, so every column above is declared before
            // the entity mapping is registered.
            this.AddToEntityMapping();

        }
    }
}

/*
 * Maps DishFavourable onto selrofen_bt_dish_favourable in the same pattern as the other maps here:
 * the constructor names the table, declares each column with its null rule and length, and ends
 * with AddToEntityMapping. Unlike the allowance table, whose key is made of codes taken from the
 * row, the key here is a single number the database generates.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class DishFavourableMap : EntityMappingConfiguration<DishFavourable>
    {
        public DishFavourableMap()
        {
            Table("selrofen_bt_dish_favourable");

            #region fields
            // FlowID is both the key and an identity column, so inserts leave its value to the
            // database.
            this.Property(i => i.FlowID, "int_flowID").HasPrimaryKey().HasIdentity();
            // Dishno is the one column marked required, and its code may hold up to 7 characters.
            this.Property(i => i.Dishno, "ch_dishno").HasRequired(true).HasMaxLength(7);
            this.Property(i => i.Spec, "vch_spec").HasRequired(false).HasMaxLength(20);
            this.Property(i => i.Price1, "num_price1").HasRequired(false);
            this.Property(i => i.Begin, "dt_begin").HasRequired(false);
            this.Property(i => i.End, "dt_end").HasRequired(false);
            this.Property(i => i.Begintime, "dt_begintime").HasRequired(false);
            this.Property(i => i.Endtime, "dt_endtime").HasRequired(false);
            this.Property(i => i.Sun, "ch_sun").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Mon, "ch_mon").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Tues, "ch_tues").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Wed, "ch_wed").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Thurs, "ch_thurs").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Friday, "ch_friday").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Sat, "ch_sat").HasRequired(false).HasMaxLength(1);
            // OperId has no maximum length set, unlike most text columns here.
            this.Property(i => i.OperId, "vch_operid").HasRequired(false);
            this.Property(i => i.OperDate, "dt_operdate").HasRequired(false);
            #endregion

            base.AddToEntityMapping();
        }
    }
}

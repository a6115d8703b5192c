/*
 * Maps DishPromotionMaster onto t_bt_dish_promotion_master, keyed by Sheetno alone, the same
 * ch_sheetno column that the detail table uses as the first part of its key. The constructor names
 * the table, declares every column with its null rule and length, and calls AddToEntityMapping
 * last.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class TBtDishPromotionMasterMap : EntityMappingConfiguration<DishPromotionMaster>
    {
        public TBtDishPromotionMasterMap()
        {
            Table("t_bt_dish_promotion_master");

            #region fields
            this.Property(i => i.Sheetno, "ch_sheetno").HasPrimaryKey();
            this.Property(i => i.Dishno, "ch_dishno").HasRequired(true).HasMaxLength(7);
            this.Property(i => i.Spec, "vch_spec").HasRequired(false).HasMaxLength(20);
            // Amt, Begin and End are required here and are non-nullable decimal and DateTime on
            // the entity, while Begintime and Endtime stay optional and nullable.
            this.Property(i => i.Amt, "num_amt").HasRequired(true);
            this.Property(i => i.Begintime, "dt_begintime").HasRequired(false);
            this.Property(i => i.Endtime, "dt_endtime").HasRequired(false);
            this.Property(i => i.Begin, "dt_begin").HasRequired(true);
            this.Property(i => i.End, "dt_end").HasRequired(true);
            this.Property(i => i.State, "ch_state").HasRequired(false).HasMaxLength(1);
            // The audit and operator columns hold at most 6 characters each.
            this.Property(i => i.VchAudit, "vch_audit").HasRequired(false).HasMaxLength(6);
            this.Property(i => i.DtAudit, "dt_audit").HasRequired(false);
            this.Property(i => i.Operid, "vch_operid").HasRequired(false).HasMaxLength(6);
            this.Property(i => i.Operdate, "dt_operdate").HasRequired(false);
            // Stop, Trans and the seven weekday columns are single-character fields.
            this.Property(i => i.Stop, "ch_stop").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Trans, "ch_trans").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Sun, "ch_sun").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Mon, "ch_mon").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Tues, "ch_tues").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Wed, "ch_wed").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Thurs, "ch_thurs").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Friday, "ch_friday").HasRequired(false).HasMaxLength(1);
            this.Property(i => i.Sat, "ch_sat").HasRequired(false).HasMaxLength(1);
            #endregion

            base.AddToEntityMapping();
        }
    }
}

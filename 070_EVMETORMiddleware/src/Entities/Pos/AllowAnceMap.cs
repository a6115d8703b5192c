/*
 * Maps DishAllowAnce onto selrofen_bt_dish_allowance with one Property call per column, giving the
 * column name, whether it may hold null and, for most text columns, a maximum length. The
 * constructor does all the work: it names the table, declares the columns, then hands the finished
 * set to the base class through AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Mapping class
    /// </summary>
	public class AllowAnceMap: EntityMappingConfiguration<DishAllowAnce>
    {
		public AllowAnceMap()
        {
			Table("selrofen_bt_dish_allowance");

            #region fields
		    // Allowanceno, Dishno and Spec are each marked as key, so a row is identified by the
		    // three together, not by any one of them.
		    this.Property(i => i.Allowanceno, "ch_allowanceno").HasPrimaryKey();
		    this.Property(i => i.Allowancename, "vch_allowancename").HasRequired(false).HasMaxLength(60);
		    this.Property(i => i.Dishno, "ch_dishno").HasPrimaryKey();
		    this.Property(i => i.Spec, "vch_spec").HasPrimaryKey();
		    this.Property(i => i.Begin, "dt_begin").HasRequired(false);
		    this.Property(i => i.End, "dt_end").HasRequired(false);
		    this.Property(i => i.Starttime, "dt_starttime").HasRequired(false);
		    this.Property(i => i.Endtime, "dt_endtime").HasRequired(false);
		    this.Property(i => i.Amount, "num_amount").HasRequired(false);
		    this.Property(i => i.Send, "num_send").HasRequired(false);
		    // Each weekday column holds at most one character.
		    this.Property(i => i.Sun, "ch_sun").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Mon, "ch_mon").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Tues, "ch_tues").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Wed, "ch_wed").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Thurs, "ch_thurs").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Friday, "ch_friday").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Sat, "ch_sat").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.Stopflag, "ch_stopflag").HasRequired(false).HasMaxLength(1);
		    this.Property(i => i.OperID, "vch_operID").HasRequired(false).HasMaxLength(6);
		    this.Property(i => i.Operdate, "dt_operdate").HasRequired(false);
            #endregion

            // Kept after every Property call, so any new column must be declared above it.
            base.AddToEntityMapping();
        }
    }
}

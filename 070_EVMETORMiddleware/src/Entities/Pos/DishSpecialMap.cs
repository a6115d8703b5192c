/*
 * Configures how the DishSpecial entity is stored in table selrofen_bt_dish_special. The
 * constructor binds each property to a column, sets its length and required flag, and registers
 * each binding through its own AddToEntityMapping call. It then registers the map as a whole once
 * at the end. FlowID is an identity primary key, DishNo is the only column marked required, and
 * every other column is optional.
 */
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;

    public class DishSpecialMap : EntityMappingConfiguration<DishSpecial>
    {
        public DishSpecialMap()
        {
            this.Table("selrofen_bt_dish_special");
            this.Property(t => t.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // ch_dishno has the same column name, seven-character limit and required flag as
            // ch_dishno in DishWarnMap.
            this.Property(t => t.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(t => t.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Price1).HasColumnName("num_price1").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Price2).HasColumnName("num_price2").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.MPrice1).HasColumnName("num_m_price1").HasRequired(false).AddToEntityMapping();
            // Begin, End, Starttime and Endtime go to four separate columns with no length and no
            // check between them here, so each pair is stored as independent values.
            this.Property(t => t.Begin).HasColumnName("dt_begin").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.End).HasColumnName("dt_end").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Starttime).HasColumnName("dt_starttime").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Endtime).HasColumnName("dt_endtime").HasRequired(false).AddToEntityMapping();
            // Sun through Sat are seven one-character flag columns, with property names kept as
            // written (Tues, Thurs, Friday) and column names following them.
            this.Property(t => t.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.No).HasColumnName("ch_no").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(t => t.MTypeno).HasColumnName("ch_m_typeno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(t => t.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.OperId).HasColumnName("vch_operid").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.OperDate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            // IsMemberDay, MemberBirthday and MemberDay use column names without a type prefix.
            // The first two are one character long, while MemberDay allows up to 100.
            this.Property(t => t.IsMemberDay).HasColumnName("IsMemberDay").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.MemberBirthday).HasColumnName("MemberBirthday").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(t => t.MemberDay).HasColumnName("MemberDay").HasMaxLength(100).HasRequired(false).AddToEntityMapping();

            // Called on the map itself after every property chain has registered its own binding,
            // so any new property line belongs above it.
            AddToEntityMapping();
        }
    }
}
